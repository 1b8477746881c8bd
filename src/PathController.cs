using UnityEngine;

public class PathController : MonoBehaviour {

	public 	bool 			isInverted 		= false;
	
	public 	WaypointInfo[] 	nodes;					// nodes in a specific trajectory as array
	public 	int 			nodeCount;				// number of the nodes
	
	
	private void Awake () 
	{
		// Initialize nodes array
		nodeCount = transform.childCount;
		nodes = new WaypointInfo[nodeCount];
		
		for (int i = 0; i < nodeCount; i++)
		{
			nodes[i] = transform.GetChild(i).GetComponent<WaypointInfo>();
		}
	}
	
	// get node position
	public Vector3 GetNodePos(int index)
	{
		return nodes[index].transform.position;
	}
}
