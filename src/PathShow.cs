/*
 * Draws editor gizmo lines that link the child transforms in hierarchy order as a path.
 */
using UnityEngine;
using PathologicalGames;

public class PathShow:MonoBehaviour
{
    //提供了一个显示NPC移动路径的对象
	public Transform[] AllPaths;
	public Color Cgizmoz;
	void OnDrawGizmos()
	{
        //获取作为子对象的所有路径
		AllPaths = transform.GetComponentsInChildren<Transform> ();
		for (int i = 0; i< AllPaths.Length; i++)
		{
            //将路径与路径连接起来
			if (i > 1 && AllPaths [i] != transform)
			{
				Gizmos.DrawLine (AllPaths [i - 1].position, AllPaths [i].position);
			}
		}
	}
}
