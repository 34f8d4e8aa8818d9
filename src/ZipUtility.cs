using Ionic.Zlib;
using UnityEngine;

public class ZipUtility : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
