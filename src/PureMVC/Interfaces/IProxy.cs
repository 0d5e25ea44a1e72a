namespace PureMVC.Interfaces
{
	// Summary:
	//     Defines the methods a proxy must implement.
	public interface IProxy
	{
		// Summary:
		//     Get the data object.
		//
		// Returns:
		//     the data this proxy manages.
		object Data { get; set; }
		//
		// Summary:
		//     Get the proxy name.
		//
		// Returns:
		//     the proxy name.
		string ProxyName { get; }

		// Summary:
		//     Called by the Model when the Proxy is registered.
		void OnRegister();
		//
		// Summary:
		//     Called by the Model when the Proxy is removed.
		void OnRemove();
	}
}
