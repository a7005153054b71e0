namespace Ralvirix.ShowYou.ViewModel
{
    /// <summary>
    /// IP アドレスの指定方法を定義する。
    /// </summary>
    public enum IPAddressSpecificationMethod
    {
        /// <summary>
        /// Choose an address from a list rather than typing it.
        /// </summary>
        SelectFromList,
        /// <summary>
        /// User types the address by hand.
        /// </summary>
        Input,
    }
}
