// Stand-in for Unity's Standard Assets vehicles package: parking.cs imports the namespace and uses
// none of its types, so it holds only the car controller's name.
namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : UnityEngine.MonoBehaviour { }
}
