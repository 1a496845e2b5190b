/*
 * Holds one battle item entry's icon, count, name and price texts and check sprite, with plain
 * itemStatus and isSelect fields.
 */
using MagicUI;
using NGUIComponents;
using UnityEngine;

namespace MagicUIGroup
{
    public class MagicUIGroupBattleSelectUseBattleItem
    : XIUIData
    {
        public MagicUIImg imgItemIcon;
        public XIUIText textItemNum;
        public XIUIText textItemName;
        public XIUIText textItemPrice;
        public int itemStatus;
        public bool isSelect;
        public UISprite spriteItemCheck;
    }
}
