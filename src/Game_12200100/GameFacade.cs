// The car-logo wheel's facade: GameMainView_12200100 registers its mediator and sends it named notifications (PureMVC style, INotification from stubs/Plugins/PureMVC).
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace Game_12200100
{
    /// <summary>
    /// Lazily created singleton that holds mediators keyed by their MediatorName and routes
    /// notifications to them.
    /// </summary>
    public class GameFacade
    {
        private static GameFacade instance;

        public static GameFacade Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameFacade();
                }
                return instance;
            }
        }

        private Dictionary<string, GameMainViewMediator> mMediators = new Dictionary<string, GameMainViewMediator>();

        public void RegisterMediator(GameMainViewMediator mediator)
        {
            // The indexer sets the entry, so registering a second mediator with the same name
            // replaces the first instead of throwing.
            mMediators[mediator.MediatorName] = mediator;
        }

        public void RemoveMediator(string mediatorName)
        {
            // Removing a name that is not registered does nothing.
            mMediators.Remove(mediatorName);
        }

        /// <summary>
        /// 发送通知给关心它的中介
        /// </summary>
        public void GameFacade_SendNotification(string name, object body)
        {
            INotification notification = new GameNotification(name, body);
            // Iterates over a copy of the values, so a handler that registers or removes a
            // mediator does not break the enumeration.
            foreach (GameMainViewMediator mediator in new List<GameMainViewMediator>(mMediators.Values))
            {
                // Only mediators that list the name receive it, and they all get the same
                // notification object.
                if (mediator.ListNotificationInterests().Contains(name))
                {
                    mediator.HandleNotification(notification);
                }
            }
        }
    }

    /// <summary>
    /// The name is fixed at construction; the body can be replaced later.
    /// </summary>
    public class GameNotification : INotification
    {
        private string mName;

        public GameNotification(string name, object body)
        {
            mName = name;
            Body = body;
        }

        public string Name
        {
            get { return mName; }
        }

        public object Body { get; set; }
    }
}
