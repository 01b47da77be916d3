// Stand-in for SWS.splineMove, the path-moving component of a Unity waypoint asset: only Stop(),
// which ends the walk along the path (this stand-in walks none).
namespace SWS
{
	public class splineMove : UnityEngine.MonoBehaviour
	{
		public void Stop ()
		{
			enabled = false;
		}
	}
}
