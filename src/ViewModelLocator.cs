/*
 * Builds the view model graph once, when the locator is constructed. A single problem solver is
 * created and shared by every page and dialog view model. Each page and dialog is added to the
 * main window view model and registered in SimpleIoc as a factory returning that same instance.
 * The properties below hand those instances to bindings through the common service locator.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;

namespace Ralvirix.ShowYou.ViewModel
{
	/// <summary>
	/// This class contains static references to all the view models in the
	/// application and provides an entry point for the bindings.
	/// </summary>
	public class ViewModelLocator
	{
		/// <summary>
		/// Chains page and dialog setup so that each view model is both added to the window and
		/// registered under its own type in one call.
		/// </summary>
		private class Helper
		{
			private NavigationWindowViewModel window;

			public Helper( NavigationWindowViewModel window )
			{
				this.window = window;
			}

			/// <summary>
			/// T is the concrete view model type, so the captured lambda makes later GetInstance
			/// calls for T return this exact object rather than a new one.
			/// </summary>
			public Helper AddPage<T>( T page ) where T : PageViewModel
			{
				window.AddPage( page );
				SimpleIoc.Default.Register<T>( () => page );
				return this;
			}

			/// <summary>
			/// Dialogs follow the same pattern as pages: they are added to the window's dialogs and
			/// registered so their getter returns this instance.
			/// </summary>
			public Helper AddDialog<T>( T dialog ) where T : DialogViewModel
			{
				window.AddDialog( dialog );
				SimpleIoc.Default.Register<T>( () => dialog );
				return this;
			}
		}

		/// <summary>
		/// Initializes a new instance of the ViewModelLocator class.
		/// </summary>
		public ViewModelLocator()
		{
			// The provider is set first so that ServiceLocator.Current, used by every getter
			// below, resolves against SimpleIoc.Default.
			ServiceLocator.SetLocatorProvider( () => SimpleIoc.Default );

			// One solver instance is passed to all view models, so state set on it while one page
			// is active, such as ProblemInfo or ResponseOfSolve, is what the other pages read.
			ProblemSolverAPI problemSolver = new ProblemSolverAPIFactory().CreateProblemSolver();

			MainWindowViewModel mainWindowViewModel = new MainWindowViewModel();
			// Pages are added in the order the PageID members are declared, and dialogs after
			// them; each call returns the helper so the chain continues.
			new Helper( mainWindowViewModel )
				.AddPage<StartPageViewModel>( new StartPageViewModel( problemSolver ) )
				.AddPage<PreparingPageViewModel>( new PreparingPageViewModel( problemSolver ) )
				.AddPage<PrintQueueSelectionPageViewModel>( new PrintQueueSelectionPageViewModel( problemSolver ) )
				.AddPage<DiagnosingPageViewModel>( new DiagnosingPageViewModel( problemSolver ) )
				.AddPage<IPAddressConfirmationPageViewModel>( new IPAddressConfirmationPageViewModel( problemSolver ) )
				.AddPage<SolvableProblemFoundPageViewModel>( new SolvableProblemFoundPageViewModel( problemSolver ) )
				.AddPage<UnsolvableProblemFoundPageViewModel>( new UnsolvableProblemFoundPageViewModel( problemSolver ) )
				.AddPage<UnverifiableProblemFoundPageViewModel>( new UnverifiableProblemFoundPageViewModel( problemSolver ) )
				.AddPage<DetailedSolutionPageViewModel>( new DetailedSolutionPageViewModel( problemSolver ) )
				.AddPage<IPAddressSpecificationPageViewModel>( new IPAddressSpecificationPageViewModel( problemSolver ) )
				.AddPage<SolvingPageViewModel>( new SolvingPageViewModel( problemSolver ) )
				.AddPage<CompletionPageViewModel>( new CompletionPageViewModel( problemSolver ) )
				.AddPage<OtherProblemsPageViewModel>( new OtherProblemsPageViewModel( problemSolver ) )
				.AddDialog<SolvedProblemsDialogViewModel>( new SolvedProblemsDialogViewModel( problemSolver ) )
				.AddDialog<VersionInformationDialogViewModel>( new VersionInformationDialogViewModel( problemSolver ) )
				;
			// The main window is registered last, after every page and dialog has been added to
			// it.
			SimpleIoc.Default.Register<MainWindowViewModel>( () => mainWindowViewModel );
		}

		/// <summary>
		/// Each getter resolves on every read, but because every registration returns a captured
		/// instance, repeated reads yield the same object.
		/// </summary>
		public MainWindowViewModel MainWindowViewModel
		{
			get { return ServiceLocator.Current.GetInstance<MainWindowViewModel>(); }
		}

		public StartPageViewModel StartPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<StartPageViewModel>(); }
		}

		public PreparingPageViewModel PreparingPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<PreparingPageViewModel>(); }
		}

		public PrintQueueSelectionPageViewModel PrintQueueSelectionPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<PrintQueueSelectionPageViewModel>(); }
		}

		public DiagnosingPageViewModel DiagnosingPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<DiagnosingPageViewModel>(); }
		}

		public IPAddressConfirmationPageViewModel IPAddressConfirmationPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<IPAddressConfirmationPageViewModel>(); }
		}

		public SolvableProblemFoundPageViewModel SolvableProblemFoundPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<SolvableProblemFoundPageViewModel>(); }
		}

		public UnsolvableProblemFoundPageViewModel UnsolvableProblemFoundPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<UnsolvableProblemFoundPageViewModel>(); }
		}

		public UnverifiableProblemFoundPageViewModel UnverifiableProblemFoundPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<UnverifiableProblemFoundPageViewModel>(); }
		}

		public DetailedSolutionPageViewModel DetailedSolutionPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<DetailedSolutionPageViewModel>(); }
		}

		public IPAddressSpecificationPageViewModel IPAddressSpecificationPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<IPAddressSpecificationPageViewModel>(); }
		}

		public SolvingPageViewModel SolvingPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<SolvingPageViewModel>(); }
		}

		public CompletionPageViewModel CompletionPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<CompletionPageViewModel>(); }
		}

		public OtherProblemsPageViewModel OtherProblemsPageViewModel
		{
			get { return ServiceLocator.Current.GetInstance<OtherProblemsPageViewModel>(); }
		}

		/// <summary>
		/// Dialog getters work like the page getters and return the instances added through
		/// AddDialog.
		/// </summary>
		public SolvedProblemsDialogViewModel SolvedProblemsDialogViewModel
		{
			get { return ServiceLocator.Current.GetInstance<SolvedProblemsDialogViewModel>(); }
		}

		public VersionInformationDialogViewModel VersionInformationDialogViewModel
		{
			get { return ServiceLocator.Current.GetInstance<VersionInformationDialogViewModel>(); }
		}
    }
}
