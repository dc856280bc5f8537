/*
 * Keeps two lists for a dialogue, speakers and listeners, each holding game objects wrapped in
 * Element objects. The add methods create the wrapper and return it, and the caller must pass that
 * same wrapper back to the matching remove method. The get methods copy the wrapped objects into
 * new lists.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app {

[MenuCategoryAttribute("Behavior/UI/")]
public class DialogueInfo : DoomsBehavior {
	[DataMember] private List<Element> _SpeakerObjects = new();
	[DataMember] private List<Element> _ListenerObjects = new();

	[System.Serializable]
	public class Element {
		public GameObject GameObj { get; set; } = null;

		public Element(GameObject gameObj) {
			GameObj = gameObj;
		}
	}

	public DialogueInfo.Element addSpeaker(via.GameObject gameObj) {
		var elm = new Element(gameObj);
		_SpeakerObjects.Add(elm);
		return elm;
	}

	public void removeSpeaker(DialogueInfo.Element removeElement) {
		if(removeElement != null) {
			// List.Remove matches by reference here, since Element does not override Equals, and
			// it drops only the first match; an element that is not in the list is ignored.
			_SpeakerObjects.Remove(removeElement);
		}
	}

	/// <summary>
	/// Builds a new list on every call, in insertion order, and keeps null objects, so changing the
	/// result does not touch the stored speakers.
	/// </summary>
	public List<GameObject> getSpeakerList() {
		var list = new List<GameObject>();

		foreach(var elm in _SpeakerObjects) {
			list.Add(elm.GameObj);				
		}

		return list;
	}

	public bool isExistSpeaker() {
		return _SpeakerObjects.Count > 0;
	}


	public DialogueInfo.Element addListener(via.GameObject gameObj) {
		var elm = new Element(gameObj);
		_ListenerObjects.Add(elm);
		return elm;
	}
	public void removeListener(DialogueInfo.Element removeElement) {
		if(removeElement != null) {
			_ListenerObjects.Remove(removeElement);
		}
	}

	public List<GameObject> getListenerList() {
		var list = new List<GameObject>();

		foreach(var elm in _ListenerObjects) {
			list.Add(elm.GameObj);				
		}

		return list;
	}

	public bool isExistListener() {
		return _ListenerObjects.Count > 0;
	}
}

}
