using System;


/// <summary>
/// DressSpell(大魔法)の種類
/// </summary>
public enum DressSpellType 
{
    
    /// <summary>
    /// Starts at one, so zero is no defined spell kind.
    /// </summary>
    Damage = 1,     //ダメージ
    Heal,           //回復
    Support,        //補助
    Random,       　//ランダム
    RandomDamage,   //ランダムダメージ
}
