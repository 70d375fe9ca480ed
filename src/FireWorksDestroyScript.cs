using UnityEngine;

public class FireWorksDestroyScript : MonoBehaviour {
		public GameObject FireWork;
		public float DestroyTime;
		public float nowTime;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
			// FireWork can be any object, not just this one. Destroy is called again on every
			// frame after the time passes.
			if (nowTime > DestroyTime) {
					Destroy(FireWork);
			}
			nowTime += Time.deltaTime;
		}
}
