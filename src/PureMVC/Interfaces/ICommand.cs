namespace PureMVC.Interfaces
{
	// Summary:
	//     Defines a command.
	public interface ICommand
	{
		// Summary:
		//     Fulfill the use-case initiated by the given INotification
		//
		// Parameters:
		//   notification:
		//     An INotification
		void Execute(INotification notification);
	}
}
