// Starts the car-logo wheel's view: loads its resources and sets it up (GameMainView_12200100.Start).
namespace Game_12200100
{
    public class GameStart
    {
        public void FuckStart(GameMainView_12200100 view)
        {
            view.StartCoroutine(view.ResLoadAndInit());
        }
    }
}
