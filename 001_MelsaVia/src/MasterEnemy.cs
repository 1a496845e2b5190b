/*
 * Holds enemy rows. Each Param describes one enemy by ids and a name, a level type, prefab and
 * asset ids, base HP, MP, attack and defense, a protect flag with a collision level, push and blow
 * filters and strengths, battle attribute fields, a spell asset id and an enemy type. MasterEnemy
 * is declared against IMaster with its own Param as the type argument. It keeps its rows in a List
 * that round-trips through SerializationInfo under the "param" key, and each Param reads and
 * writes its twenty-one fields by name.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterEnemy : IMaster<MasterEnemy.Param>
{

    public MasterEnemy()
    {
        param = new List<Param>();
    }
    public MasterEnemy(SerializationInfo info, StreamingContext context)
    {
        // Loaded rows keep the order of the stored array, so index-based access to param after
        // loading sees the same order GetObjectData wrote.
        param = new List<Param>((Param[])info.GetValue("param",typeof(Param[])));
    }

    public List<Param> param { get; private set; }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("param", param.ToArray());
    }


    [Serializable]
    public class Param
    {

        public Param()
        {
        }
        public Param(SerializationInfo info, StreamingContext context)
        {
            enemyId = (int)info.GetValue("enemyId",typeof(int));
            enemyCharacterId = (int)info.GetValue("enemyCharacterId",typeof(int));
            name = (string)info.GetValue("name",typeof(string));
            levelType = (int)info.GetValue("levelType",typeof(int));
            // The key "baseprefab" is all lower case, like the property. Renaming the property
            // alone leaves the key untouched, but changing the key string in only one of the two
            // places breaks the round trip.
            baseprefab = (int)info.GetValue("baseprefab",typeof(int));
            assetId = (int)info.GetValue("assetId",typeof(int));
            hp = (int)info.GetValue("hp",typeof(int));
            mp = (int)info.GetValue("mp",typeof(int));
            attack = (int)info.GetValue("attack",typeof(int));
            defense = (int)info.GetValue("defense",typeof(int));
            // isProtect is the only bool in the row. The read asks for typeof(bool) and unboxes to
            // bool, and the write uses the bool overload of AddValue, so both sides stay in step
            // only while the property stays a bool.
            isProtect = (bool)info.GetValue("isProtect",typeof(bool));
            protectCollisionLevel = (int)info.GetValue("protectCollisionLevel",typeof(int));
            // pushdFilter and blownFilter also appear, under the same names, on
            // MasterEnemyAttackMotion.Param.
            pushdFilter = (int)info.GetValue("pushdFilter",typeof(int));
            blownFilter = (int)info.GetValue("blownFilter",typeof(int));
            blownStrength = (int)info.GetValue("blownStrength",typeof(int));
            dieKickBackStrength = (int)info.GetValue("dieKickBackStrength",typeof(int));
            battleAttribute = (int)info.GetValue("battleAttribute",typeof(int));
            battleAttributeCalcType = (int)info.GetValue("battleAttributeCalcType",typeof(int));
            weakWeaponAttribute = (int)info.GetValue("weakWeaponAttribute",typeof(int));
            // dressSpellAssetId has the same name as a field on MasterDressSpell.Param, and
            // enemyCharacterId above has the same name as a field on
            // MasterEnemyAttackMotion.Param.
            dressSpellAssetId = (int)info.GetValue("dressSpellAssetId",typeof(int));
            enemyType = (int)info.GetValue("enemyType",typeof(int));
        }

        public int enemyId { get; private set; } 
        public int enemyCharacterId { get; private set; } 
        public string name { get; private set; } 
        public int levelType { get; private set; } 
        public int baseprefab { get; private set; } 
        public int assetId { get; private set; } 
        public int hp { get; private set; } 
        public int mp { get; private set; } 
        public int attack { get; private set; } 
        public int defense { get; private set; } 
        public bool isProtect { get; private set; } 
        public int protectCollisionLevel { get; private set; } 
        public int pushdFilter { get; private set; } 
        public int blownFilter { get; private set; } 
        public int blownStrength { get; private set; } 
        public int dieKickBackStrength { get; private set; } 
        public int battleAttribute { get; private set; } 
        public int battleAttributeCalcType { get; private set; } 
        public int weakWeaponAttribute { get; private set; } 
        public int dressSpellAssetId { get; private set; } 
        public int enemyType { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("enemyId",enemyId);
            info.AddValue("enemyCharacterId",enemyCharacterId);
            info.AddValue("name",name);
            info.AddValue("levelType",levelType);
            info.AddValue("baseprefab",baseprefab);
            info.AddValue("assetId",assetId);
            info.AddValue("hp",hp);
            info.AddValue("mp",mp);
            info.AddValue("attack",attack);
            info.AddValue("defense",defense);
            info.AddValue("isProtect",isProtect);
            info.AddValue("protectCollisionLevel",protectCollisionLevel);
            info.AddValue("pushdFilter",pushdFilter);
            info.AddValue("blownFilter",blownFilter);
            info.AddValue("blownStrength",blownStrength);
            info.AddValue("dieKickBackStrength",dieKickBackStrength);
            info.AddValue("battleAttribute",battleAttribute);
            info.AddValue("battleAttributeCalcType",battleAttributeCalcType);
            info.AddValue("weakWeaponAttribute",weakWeaponAttribute);
            info.AddValue("dressSpellAssetId",dressSpellAssetId);
            info.AddValue("enemyType",enemyType);
        }
    }
}
