// Stand-in for the Unity engine's UI components, only the members that the game's scripts call.
// Nothing is drawn; a click is the host's call of the handler a button is wired to.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		private float fill = 1;

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp01(value);
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
