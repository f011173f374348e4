/*
 * Serializable record of a renderer's original and fade materials plus original alpha values.
 */
namespace Invector
{
	[System.Serializable]
	public class FadeMaterials {
		public UnityEngine.Renderer renderer;
		public UnityEngine.Material[] originalMaterials;
		public UnityEngine.Material[] fadeMaterials;
		public float[] originalAlpha;		
	}
}
