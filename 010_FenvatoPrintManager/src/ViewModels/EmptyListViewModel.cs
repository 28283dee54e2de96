/*
 * Declares a type with no fields, properties or behaviour.
 */
namespace Fenvato.PrintManager.ViewModels
{
	public class EmptyListViewModel
	{
		public EmptyListViewModel()
		{
		}
	}
}
