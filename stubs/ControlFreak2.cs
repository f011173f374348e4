// Stand-in for the asset-store package Control Freak 2 (touch input): hands on to UnityEngine.Input.
namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetMouseButtonDown(int button) { return UnityEngine.Input.GetMouseButtonDown(button); }
	}
}
