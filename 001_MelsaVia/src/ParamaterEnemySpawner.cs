/*
 * Adapts one master-data spawner row to the EnemySpawner interface. Initialize stores the row, and
 * each override reads its value from that row. Some values are converted to the form the base
 * expects, such as a zero-based wave index or a world offset.
 */
using UnityEngine;

public class ParamaterEnemySpawner : EnemySpawner
{
	/// <summary>
	/// Matches the integer spawnCondition column: None is 0, Multi is 1, Respawn is 2.
	/// </summary>
	public enum SpawnCondition
	{
		None,
		Multi,
		Respawn,
	}

	public MasterBattleEnemySpawner.Param paramater{ get; private set;}

	public override int enemyId
	{
		get
		{
			return this.paramater.masterEnemyId;			
		}
	}

	public override int level
	{
		get
		{
			return this.paramater.enemyLevel;			
		}
	}

	public override int overrideAI
	{
		get
		{
			return this.paramater.enemyAIId;			
		}
	}

	public override int AILevel
	{
		get
		{
			return this.paramater.aiLevel;			
		}
	}

	public override bool isStartRight
	{
		get
		{
			return this.paramater.isStartRight;			
		}
	}

	public override float spawnWaitTime
	{
		get
		{
			return this.paramater.spawnWaitTimer;			
		}
	}

	public override bool isLoadCompleted
	{
		get
		{
			return base.isLoadCompleted;			
		}
	}

	public override int waveIndex
	{
		get
		{
			// waveNum is one-based in the data, so a waveNum of 1 gives index 0.
			return this.paramater.waveNum - 1;			
		}
	}

	public override int dropId
	{
		get
		{
			return this.paramater.dropId;			
		}
	}

	public override bool isMultiSpawn
	{
		get
		{
			return this.paramater.spawnCondition == (int)SpawnCondition.Multi;			
		}
	}

	public override int spawnCountMax
	{
		get
		{
			switch ((SpawnCondition)this.paramater.spawnCondition)
			{
			case SpawnCondition.Multi:
				return this.paramater.spawnCount;			
			case SpawnCondition.Respawn:
				return this.paramater.spawnCount;			
			}
			// None and any unlisted value spawn once.
			return 1;
		}
	}

	public override string spawnEventTag
	{
		get
		{
			return this.paramater.spawnEventTag;			
		}
	}

	public override string UMTheaterTag
	{
		get
		{
			return this.paramater.UMTheaterTag;			
		}
	}

	public override Vector3 offsetPosition
	{
		get
		{
			// Converts grid cells to units: spawnPositionX 2 and spawnPositionY 1 give (50, 20,
			// 0).
			return new Vector3 ((float)this.paramater.spawnPositionX * 20.0f + 10.0f, (float)this.paramater.spawnPositionY * 20.0f, 0f);			
		}
	}

	public override int sortingOrderOffset
	{
		get
		{
			return this.paramater.sortingOrderOffset;			
		}
	}

	/// <summary>
	/// Must run before any getter that reads paramater.
	/// </summary>
	public void Initialize (MasterBattleEnemySpawner.Param paramater)
	{
		this.paramater	= paramater;
	}
}
