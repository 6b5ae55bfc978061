/*
 * Holds inspector-set view transforms and numeric view settings, defaulting to distance 10, height
 * 3.5 and damping 3.
 */
using UnityEngine;

namespace EVP {
	public class VehicleViewConfig : MonoBehaviour {

		public Transform lookAtPoint;
		public Transform driverView;
		public Transform frontview;
		public float viewMinHeight;
		public float viewDistance = 10;
		public float viewHeight = 3.5f;
		public float viewDamping = 3;
		public float viewMinDistance = 3.8f;
	}

}
