/*
 * Collects the Transforms of this object and its children into one static array on Awake, and when
 * draw is set, marks each with a small solid sphere and a larger wire sphere.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {
	
	/// <summary>
	/// Shared by every WaypointCam, so the last one to run Awake or OnDrawGizmos overwrites it; its
	/// first entry is this object's own Transform.
	/// </summary>
	public static Transform[] waypoints;
	public Color WaypointsColor = Color.red;
	public bool draw = true; 

	
	void Awake()
	{
		//nacitanie waypoints
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}
	
	//funkcia slúžiaca na získanie waypointov
	//zobrazenie do inšpektora v sceni
	
	void OnDrawGizmos()
	{
		
		if(draw){
			
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			
			foreach(Transform t in waypoints)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(t.position, 1);
				
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(t.position, 6);
			}	
		}
		
	}
	
}
