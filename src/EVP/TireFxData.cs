/*
 * Holds per-tire state for tire marks and particle effects as public fields.
 */
using UnityEngine;

namespace EVP {
	public class TireFxData {
		public TireMarksRenderer lastRenderer;
		public float marksDelta;
		public TireParticleEmitter lastEmitter;
		public float slipTime;
		public int lastMarksIndex = -1;
		public float lastParticleTime = -1;
	}

}
