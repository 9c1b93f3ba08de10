/*
 * Builds the mode selection screen with one button per stage. Each button shows an unlocked or
 * locked texture from SaveData. Only unlocked buttons get a handler, which stores the stage in
 * GameParams and loads BeforeGame.
 */
using UnityEngine;
using System;  // for parsing etc.
using System.IO;  // for external files
using System.Text;  // String Builder
using System.Collections.Generic;  // List


[System.Serializable]
/* モード選択画面 */
public class SelectMode : BaconActor {
  // Use this for initialization
  public void Start () {
    string[] texs = {"Normal", "Hard", "Many", "Pro"};
    int i = 0;
    foreach(string tex in texs) {
      bool unlock = SaveData.IsUnlocked(i);
      string unlock_str = (unlock?"Btn":"Lock");
      BaconTexture bacon = BaconTexture.Create("menu/"+tex+unlock_str);
      // Buttons are 160 px apart, starting 240 above centre, so index 3 sits 240 below it.
      bacon.SetPosition((int)Bacon.center.x, (int)(Bacon.center.y - 240 + i * 160));
      scale_bacon(bacon);
      if(unlock) set_load_event(bacon, i);
      i++;
    }
  }
  
  /// <summary>
  /// The delegate captures this parameter, so each button keeps its own stage rather than the loop
  /// counter.
  /// </summary>
  public void set_load_event(BaconTexture bacon, int stage) {
    bacon.touchEvent = delegate(BaconTouch touch, BaconTexture _bacon) {
      if(touch.isEnded) {
        TitleBanner.DestroyBanner();
        GameParams.stage = stage;
        Application.LoadLevel("BeforeGame");
      }          
    };
  }

  // Update is called once per frame
  public void Update () {
    BaconTouch.InputDevice();
    BaconPlain.UpdateTouchEvent();
    action();
  }
  
}
