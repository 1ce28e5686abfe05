/*
 * Adds OpinionSubmit, bound to the inherited ExecutesubmitOpinion; question and opinion loading
 * come from UsersOpinionsViewModel.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace MELVAVAN
{
	class RootPageDetailViewModel : UsersOpinionsViewModel
	{
		public RootPageDetailViewModel(Xamarin.Forms.INavigation _navigation) : base(_navigation)
		{
			OpinionSubmit = new Command(ExecutesubmitOpinion);
		}

		public ICommand OpinionSubmit { get; }
	}
}
