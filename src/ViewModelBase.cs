/*
 * Backs view-facing properties with a per-instance dictionary keyed by property name. A getter
 * registers its initial value lazily, and a setter stores a new value and raises PropertyChanged
 * through the MVVM Light base only when the value differs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ralvirix.ShowYou.ViewModel
{
    /// <summary>
    /// Strictly MVVM model view class
    /// \n View に公開するプロパティは GetPropertyValue/SetPropertyValue で値を保持し、変更を通知する。
    /// </summary>
    public class ViewModelBase : GalaSoft.MvvmLight.ViewModelBase
    {
        #region Helper method

        /// <summary>
        /// propertyName に対応する値を返します。未登録の場合は initialValue を登録して返します。
        /// </summary>
        protected TResult GetPropertyValue<TResult>( TResult initialValue, [ CallerMemberName ] string propertyName = null )
        {
            // The initial value is stored only on the first read; later reads ignore initialValue.
            if ( !propertyValues.ContainsKey( propertyName ) )
            {
                propertyValues[ propertyName ] = initialValue;
            }
            // The cast throws InvalidCastException if a value of another type was stored under the
            // same name.
            return ( TResult ) propertyValues[ propertyName ];
        }

        /// <summary>
        /// 値（引数の value）を保持し、propertyName で示されるプロパティの変更を通知します。
        /// </summary>
        /// <returns>値が変更された場合は true、それ以外 false</returns>
        protected bool SetPropertyValue<TResult>( TResult value, [ CallerMemberName ] string propertyName = null )
        {
            var isChanged = false;
            // A first set always notifies, even with a default value, because no entry exists yet;
            // afterwards the default comparer decides, so setting 3 over 3 returns false and
            // raises nothing.
            if ( !propertyValues.ContainsKey( propertyName )
                || !EqualityComparer<TResult>.Default.Equals( ( TResult ) propertyValues[ propertyName ], value ) )
            {
                propertyValues[ propertyName ] = value;
                RaisePropertyChanged( propertyName );
                isChanged = true;
            }
            return isChanged;
        }

        /// <summary>
        /// プロパティ名ごとの値を保持するインスタンス
        /// </summary>
        private IDictionary<string, object> propertyValues = new Dictionary<string, object>();

        #endregion
    }
}
