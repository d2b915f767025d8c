// Stand-in for Unity's UI, event system and scene manager (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.SceneManagement): widgets hold their values, clicks come from the host, scenes load through the engine.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color;
	}

	public class Image : Behaviour {
		public Color color;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public bool IsInteractable() => interactable;
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData { }

	public interface IPointerClickHandler {
		void OnPointerClick(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement {

	// The scene loads at the start of the next frame.
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
	}
}
