/*
 * Holds view references for a battle selection entry: nameText plus two sets of thumbnail,
 * imgMdRare, imgMdAtt and imgMdType2 images, the second grouped under chara_2.
 */
using MagicUI;
using NGUIComponents;
using UnityEngine;

namespace MagicUIGroup
{
    public class MagicUIGroupBattleSelectLimitDressID
    : XIUIData
    {
        public XIUIText nameText;
        public MagicUIImg charaThumb;
        public MagicUIImg imgMdRare;
        public MagicUIImg imgMdAtt;
        public MagicUIImg imgMdType2;

        public UIWidget chara_2;
        public MagicUIImg charaThumb_2;
        public MagicUIImg imgMdRare_2;
        public MagicUIImg imgMdAtt_2;
        public MagicUIImg imgMdType2_2;
    }
}
