using UnityEngine;
using System;  // for parsing etc.
using System.IO;  // for external files
using System.Text;  // String Builder
using System.Collections.Generic;  // List


[System.Serializable]
/* ゲームスタート画面 */
public class Title : BaconMonoBehaviour {
  
  // Use this for initialization
  public void Start () {
    // ロゴ
    BaconTexture start = BaconTexture.Create("menu/logo");
    // The logo sits 320 above center; the start button sits 120 below.
    start.SetPosition((int)Bacon.center.x, (int)(Bacon.center.y-320));
    scale_bacon(start);

    // スタート
    start = BaconTexture.Create("menu/gamestart");
    start.SetPosition((int)Bacon.center.x, (int)(Bacon.center.y + 120));
    start.touchEvent = delegate(BaconTouch touch, BaconTexture bacon) {
      if(touch.isEnded) {
        // Acts only when the touch ends, and removes the banner before the scene changes.
        TitleBanner.DestroyBanner();
        Application.LoadLevel("SelectMode");          
      }          
    };
    scale_bacon(start);
  }
  
  public void event_gamestart(BaconTouch touch, BaconTexture bacon) {
    if(touch.isEnded) Application.LoadLevel("Game");
  }

  // Update is called once per frame
  public void Update () {
    // Input is read before touch events are dispatched, so handlers see this frame's touches.
    BaconTouch.InputDevice();
    BaconPlain.UpdateTouchEvent();
  }
  
}
