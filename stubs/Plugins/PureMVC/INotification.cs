// Replaces PureMVC's INotification: the message a command (ICommand.Execute) or mediator receives.
namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		object Body { get; set; }
	}
}
