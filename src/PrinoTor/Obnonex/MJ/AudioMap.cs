/*
 * Supplies lookup tables that map game situations and card values to audio resource names. Each
 * dictionary is built on the first read of its property and reused afterwards.
 */
using System;
using System.Collections.Generic;
using PrinoTor.Obnonex.MJ.Data;
using PrinoTor.UGUI.Components;
using Game.Utility.Variable;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using UGUI.Animation;
using Game.Utility.Tool;

namespace PrinoTor.Obnonex.MJ
{
    public class AudioMap : MJBehaviour
    {
        private Dictionary<AudioSituation, String> mMap;
        private Dictionary<int, String> mCradAudioMap;
        public Dictionary<AudioSituation, String> Map
        {
            get
            {
                // Built once on the first read. Indexing an AudioSituation that isn't added here
                // throws KeyNotFoundException.
                if (mMap == null)
                {
                    mMap = new Dictionary<AudioSituation, string>();
                    mMap.Add(AudioSituation.BackGround, "background_sound");
                    mMap.Add(AudioSituation.GameEnd, "game_end");
                    mMap.Add(AudioSituation.Chi, "Chi");
                    mMap.Add(AudioSituation.Gang, "Gang");
                    mMap.Add(AudioSituation.Hu, "Hu");
                    mMap.Add(AudioSituation.Peng, "Peng");
                    mMap.Add(AudioSituation.Buhua, "BuHua");
                    mMap.Add(AudioSituation.Ting, "Ting");
                    mMap.Add(AudioSituation.hall_heping, "hall_heping");
                    mMap.Add(AudioSituation.hall_liaoning, "hall_liaoning");
                    mMap.Add(AudioSituation.hall_santang, "hall_santang");
                    mMap.Add(AudioSituation.hall_wushi, "hall_wushi");
                    mMap.Add(AudioSituation.Coin, "getCoin");
                    mMap.Add(AudioSituation.Gold, "getGold");
                    mMap.Add(AudioSituation.Click, "click");
                    mMap.Add(AudioSituation.Scroll, "scroll");
                    mMap.Add(AudioSituation.BackGroung_All, "background_all");
                }
                return mMap;
            }
        }
        public Dictionary<int, String> CardAudioMap
        {
            get
            {
                if (mCradAudioMap == null)
                {
                    // Keys for the three numbered suits start 16 apart, at 1, 17 and 33, so within
                    // a block the rank is the key minus the block start plus one: 20 gives "4tiao"
                    // and 41 gives "9tong". Keys 49 to 55 each name one tile, and 56 to 63 map to
                    // empty strings.
                    mCradAudioMap = new Dictionary<int, String>(){
				      {1,"1wan"},{2,"2wan"},{3,"3wan"},{4,"4wan"},{5,"5wan"},{6,"6wan"},{7,"7wan"},{8,"8wan"},{9,"9wan"},
                       {17,"1tiao"},{18,"2tiao"},{19,"3tiao"},{20,"4tiao"},{21,"5tiao"},{22,"6tiao"},{23,"7tiao"},{24,"8tiao"},{25,"9tiao"},
                        {33,"1tong"},{34,"2tong"},{35,"3tong"},{36,"4tong"},{37,"5tong"},{38,"6tong"},{39,"7tong"},{40,"8tong"},{41,"9tong"},
                         {49,"Dongfeng"},{50,"NanFeng"},{51,"XiFeng"},{52,"BeiFeng"},{53,"Zhong"},{54,"FaCai"},{55,"BaiBang"},
                       {56,""},{57,""},{58,""},{59,""},{60,""},{61,""},{62,""},{63,""} };
                }
                return mCradAudioMap;
            }

        }
    }
}
