/*
 * Maps sound names to audio clips and plays them through the attached audio source, with one
 * component serving as a static access point. Awake sets the shared instance and fills the table,
 * so the static helpers work only after an instance has woken.
 */
using UnityEngine;

[System.Serializable]
public class SoundEffector : MonoBehaviour {
  [System.NonSerialized] protected static SoundEffector instance;

  protected Boo.Lang.Hash hash;

  // helper methods
  public static void Play(string name) { instance.play(name); }
  public static void Play(string name, float volumeScale) { instance.play(name, volumeScale); }
  public static bool IsPlaying() { return instance.is_playing();  }

  public void Awake() { instance = this; init(); }

  public void init() {
    this.hash = new Boo.Lang.Hash{
      {"bui", Resources.Load("audio/bui")},
      {"gasp", Resources.Load("audio/gasp")},
      {"oh", Resources.Load("audio/oh")},
      {"soudai", Resources.Load("audio/soudai")},
      {"truth", Resources.Load("audio/truth")}
    };

    // Clips under "Sounds" are keyed by clip name, so one named like an earlier entry, including
    // the five fixed ones, replaces it.
    foreach(AudioClip o in Resources.LoadAll("Sounds", typeof(AudioClip))) {
      hash[o.name] = o;
    }
  }

  public void play(string name) {
    audio.PlayOneShot((AudioClip)hash[name]);
  }

  public void play(string name, float volumeScale) {
    audio.PlayOneShot((AudioClip)hash[name], volumeScale);
  }

  public bool is_playing() {
    return audio.isPlaying;
  }
}
