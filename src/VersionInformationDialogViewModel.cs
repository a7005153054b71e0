/*
 * Shows the version dialog: product version and license text are read from VersionInformation
 * once, in the constructor, so SetValue must run before this is built or both show as empty
 * strings. The application name is always empty.
 */
using Ralvirix.ShowYou.Model.API;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.ViewModel
{
    public class VersionInformationDialogViewModel : MessageDialogViewModel
    {
        public string ApplicationName { get; } = string.Empty;

        public string ProductVersion
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public string Copyright { get; } = Wording.VersionInformation_Copyright;

        public VersionInformationDialogViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, DialogID.VersionInformationDialog, Wording.VersionInformation)
        {
            ProductVersion = VersionInformation.ProductVersion.ValueOr(string.Empty);
            Message = VersionInformation.OSSLicense.ValueOr(string.Empty);
        }
    }
}
