/*
 * Builds the results screen after a round. Start places a select-mode button, the score panel from
 * render_score and a retry button, then makes act_main the running action. Update polls input,
 * dispatches touch events and calls that action each frame. render_score reads GameParams and
 * SaveData, may unlock the next stage, and starts the new-record effect when the static flag is
 * set. act_main animates the textures kept in the fields.
 */
using UnityEngine;
using System;  // for parsing etc.
using System.IO;  // for external files
using System.Text;  // String Builder
using System.Collections.Generic;  // List


[System.Serializable]
/* リザルト画面 */
public class Result : BaconActor {
  protected float FADEIN_TIME  = 0.2f;
  protected float FADEOUT_TIME = 0.2f;

  /// <summary>
  /// Static, so it keeps its value across scene loads; render_score reads it to decide whether to
  /// play the new-record effect.
  /// </summary>
  [System.NonSerialized]
  public static bool isGotHighScore = false;

  protected BaconTexture neon;
  protected BaconTexture unlock_tex;
  protected BaconTexture new_record;
  protected BaconTexture new_record_fader;

  // Use this for initialization
  public void Start () {
    
    // START
    BaconTexture start = BaconTexture.Create("menu/selectmode");
    start.SetPosition(start.width + 10, start.height + 20);
    scale_bacon(start);
    // Fires when the touch ends, removing the banner before loading SelectMode.
    start.touchEvent = delegate(BaconTouch touch, BaconTexture bacon) {
      if(touch.isEnded) {
        TitleBanner.DestroyBanner();
        Application.LoadLevel("SelectMode");
      }
    };
    
    // スコア描画
    render_score();
    
    // リトライ
    start = BaconTexture.Create("menu/retry");
    start.SetPosition((int)Bacon.center.x, (int)(Bacon.center.y + 300));
    scale_bacon(start);
    start.touchEvent = delegate(BaconTouch touch, BaconTexture bacon) {
      // Unlike the select-mode button, this reacts as soon as the touch begins.
      if(touch.isBegan) {
        TitleBanner.DestroyBanner();
        Application.LoadLevel("Game");
      }          
    };
    
    update_action(act_main);
  }
  
  /* スコア描画 */
  public void render_score() {
    /* スコア描画 */
    float panel_y = Bacon.center.y-214-100;
    
    // バック
    BaconTexture btex_back = BaconTexture.Create("menu/scorewrap");
    btex_back.SetPosition((int)Bacon.center.x, (int)panel_y);
    scale_bacon(btex_back);
    
    // ネオン
    neon = BaconTexture.Create("menu/neon");
    neon.SetPosition((int)Bacon.center.x, (int)panel_y, -1);
    scale_bacon(neon);


    int stage = GameParams.stage;
    // stage indexes a four-entry list, so any value outside 0 to 3 throws.
    string mode_name = new string[]{"ノーマルモード","ハードモード","スーバーハードモード","ウルトラハードモード"}[stage];
    BaconText mode_text = BaconText.Create(mode_name);
    mode_text.SetPosition((int)Bacon.center.x, (int)(panel_y-120));
    mode_text.anchor = TextAnchor.MiddleCenter;
    
    BaconText best_text = BaconText.Create("自己ベスト: "+SaveData.highScore+"人");
    best_text.SetPosition((int)Bacon.center.x, (int)(panel_y+80));
    best_text.anchor = TextAnchor.MiddleCenter;
    
    BaconText total_text = BaconText.Create("トータル: "+SaveData.totalScore+"人");
    total_text.SetPosition((int)Bacon.center.x, (int)(panel_y+120));
    total_text.anchor = TextAnchor.MiddleCenter;
          
    BaconText unit_text = BaconText.Create("人誕生");
    unit_text.SetPosition((int)(Bacon.center.x+48), (int)(panel_y+16));
    unit_text.textMesh.fontSize = 48;
    unit_text.anchor = TextAnchor.MiddleLeft;
    
    BaconText score_text = BaconText.Create(GameParams.score.ToString());
    score_text.SetPosition((int)(Bacon.center.x+36), (int)(panel_y-14));
    score_text.textMesh.characterSize = 0.15f;
    score_text.textMesh.fontSize = 108;
    score_text.anchor = TextAnchor.MiddleRight;

    // unlock check
    if(stage < 3 && SaveData.IsUnlocked(stage+1) == false && GameParams.score >= GameParams.unlock_score) {
      SaveData.UnlockStage(stage+1);
      
      string[] tex_postfix = new string[] { "Hard", "Super", "Pro" };
      unlock_tex = BaconTexture.Create("menu/Unlock"+tex_postfix[stage]);
      unlock_tex.SetPosition((int)Bacon.center.x, (int)panel_y, -2);
      scale_bacon(unlock_tex);
    }
    
    // 新記録演出
    if(isGotHighScore) {
      // Untextured full-screen rectangle, white and fully transparent at first; act_main fades it.
      new_record_fader = BaconTexture.Create(null);
      float w = Bacon.screen.width;
      float h = Bacon.screen.height;
      new_record_fader.color = new Color(1,1,1,0);
      new_record_fader.SetPosition((int)w/2, (int)h/2, -4);
      new_record_fader.SetSize((int)w, (int)h);
      
      create_new_record_effect();
    }
  }
  
  /* 新記録エフェクト */
  public void create_new_record_effect() {
    UnityEngine.Object flash_resource = Resources.Load("Flash01");
    GameObject flash = Instantiate(flash_resource) as GameObject;
    flash.gameObject.layer = LayerMask.NameToLayer("BaconIgnore");
  }

  // Update is called once per frame
  public void Update () {
    BaconTouch.InputDevice();
    BaconPlain.UpdateTouchEvent();
    action();
  }
  
  /* メイン */
  public void act_main() {
    
    neon.color = new Color(1,1,1, Mathf.Sin(actionTimer)*0.5f +0.5f);

    // アンロック
    if(unlock_tex) {
      // Before clamping this runs from -1 to 7, so the badge is fully visible most of the cycle
      // and vanishes only while the sine is at or below -0.75, giving a short blink.
      float alpha = Mathf.Sin(actionTimer*4)*4.0f+3.0f;
      alpha = clamp(alpha, 0, 1);
      unlock_tex.color = new Color(1,1,1, alpha);
    }
    
    // 新記録演出
    if(new_record_fader) {
      // From 0 to 1.25 s alpha equals the elapsed time. After that the text appears and alpha is
      // 2.25 minus time, reaching 0 at 2.25 s. After 3 s the text slides right at 3200 px per
      // second.
      float time = action_timer * 1.0f;
      float end_time = 1.25f;
      float alpha;
      Color new_col;
      
      // フェードイン
      if(time < end_time) {
        alpha = time;
        new_col = new_record_fader.color;
        new_col.a = alpha;
        new_record_fader.color = new_col;
      }

      // フェードアウト
      else {
        // 新紀録文字作成
        if(!new_record) {
          new_record = BaconTexture.Create("menu/NewRecord");
          new_record.SetPosition((int)Bacon.center.x, (int)(Bacon.center.y-220), -3);
          scale_bacon(new_record);
        }
        
        alpha = 1.0f + end_time - time;
        new_col = new_record_fader.color;
        new_col.a = alpha;
        new_record_fader.color = new_col;
        
        // フェードアウト完了すれば新記録文字移動
        if(time > 3.0f) {
          new_record.x += dt * 3200;
          
          // 移動しきったら両方消す
          if(new_record.x > Bacon.screen.width + new_record.width/2) {
            Destroy(new_record.gameObject);
            Destroy(new_record_fader.gameObject);
            new_record_fader = null;
          }
          
        }
      }
    }
  }

  /* フェードアウト */
  public void act_fadeout() {
    if(isFirst) create_fader();
    // This reduces to action_timer / FADEOUT_TIME: at 0.1 s of a 0.2 s fade the fader is at 0.5.
    fader_alpha = 1.0f - (FADEOUT_TIME - action_timer) / FADEOUT_TIME;
    if(action_timer > FADEOUT_TIME) Application.LoadLevel("Game");
  }

}
