/*
 * Pressing F2 switches Time.timeScale between 1 and 10; SetRound can draw a circle of radius r
 * around this object.
 */
using UnityEngine;

public class TimeSpeed : MonoBehaviour {

	private LineRenderer line;
	private float r = 1f;
	private int n = 45;
	private bool timescale;
	void Start () {
		
	}

	void SetRound()
	{
		line.SetVertexCount(n + 1);
		
		for (int i = 0; i < n + 1; i++)
		{
			// 360 / n is integer division: with n = 45 each step is 8 degrees, so point 45 lands
			// on 360 and closes the circle.
			float x = r * Mathf.Cos((360 / n * i) * Mathf.Deg2Rad) + transform.position.x;
			float y = r * Mathf.Sin((360 / n * i) * Mathf.Deg2Rad) + transform.position.y;
			
			line.SetPosition(i, new Vector3(x, y, 1f));
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.F2))
		{
			timescale = !timescale;
			Time.timeScale = timescale ? 10:1;
		}
	}
}
