/*
 * Keeps one looping music player alive across scene loads. Awake keeps the first instance and
 * destroys later duplicates. Start plays the clip on the object's AudioSource. Stop destroys the
 * surviving instance.
 */
using UnityEngine;

[System.Serializable]
public class TitleBgm : MonoBehaviour {
	
  [System.NonSerialized]
  protected static TitleBgm instance;
	public AudioClip clip;
	protected AudioSource source;
	
  public static void Stop() {
    if(instance) {
      Destroy(instance.gameObject);
      instance = null;
    }
  }
	
	// To load a resource only once
	public void Awake () {
    if (instance != null && instance != this) {
      Destroy(gameObject);
    } else {
      instance = this;
      DontDestroyOnLoad(gameObject);
    }
	}
  
  // Use this for initialization
  public void Start () {
    source = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
    source.clip = clip;
    source.loop = true;
    source.Play();
  }
}
