/*
 * Groups enemy spawners built from master rows and lets one weighted draw decide which of them is
 * ready to spawn. An entry can hold a null spawner, an empty slot that can win the draw and spawn
 * nothing. Loading, spawn events, stopping and unloading are passed on to every non-null spawner.
 * Spawners added late catch up with any loading or ready state the group has already reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LANVETIALib;


	public class ParamaterEnemySpawnerGroup : EnemySpawnerBase
	{
		/// <summary>
		/// Pairs a spawner with its row; the row is kept even when spawner is null, so its weight
		/// still counts in the draw.
		/// </summary>
		private class Entity
		{
			public ParamaterEnemySpawner spawner;

			public MasterBattleEnemySpawner.Param paramater;

			public SystemKicker kicker;
		}
		
		private List<ParamaterEnemySpawnerGroup.Entity> list = new List<ParamaterEnemySpawnerGroup.Entity>();
		private bool isStartLoading;
		private bool isLotteryEmptySpawner;

		public override bool isLoadCompleted
		{
			get
			{
				// Null spawners count as loaded, so a group with only empty slots, or with no
				// entries, is complete at once.
				return this.list.TrueForAll ((ParamaterEnemySpawnerGroup.Entity e) => !(e.spawner != null) || e.spawner.isLoadCompleted);			
			}
		}

		public int spawnPrisonNum
		{
			get
			{
				// Taken from the first entry only; an empty group throws here.
				return this.list [0].paramater.spawnPrisonNum;
			}
		}

		public override int waveIndex
		{
			get
			{
				// The first non-null spawner decides; with none, the wave is 0.
				ParamaterEnemySpawnerGroup.Entity entity = this.list.Find ((ParamaterEnemySpawnerGroup.Entity e) => e.spawner != null);
				if (entity == null)
				{
					return 0;
				}
				return entity.spawner.waveIndex;
			}
		}
		
		public List<EnemyControl> enemyCtrlList
		{
			get
			{
				List<EnemyControl> list = new List<EnemyControl> ();
				for (int i = 0; i < this.list.Count; i++)
				{
					if (this.list [i].spawner == null)
					{
						continue;
					}
					list.AddRange (this.list [i].spawner.enemyCtrlList);
				}
				return list;
			}
		}

		public override bool isPrisonCompletePossible
		{
			get
			{
				// Any spawner that has run out but still has an active, living enemy blocks
				// completion.
				for (int i = 0; i < this.list.Count; i++)
				{
					if (this.list [i].spawner == null)
					{
						continue;
					}
					if (!this.list [i].spawner.isRunOut)
					{
						continue;
					}
					List<EnemyControl> enemyCtrlList = this.list [i].spawner.enemyCtrlList;
					for (int j = 0; j < enemyCtrlList.Count; j++)
					{
						EnemyControl enemyControl = enemyCtrlList [j];
						if (enemyControl.gameObject.activeInHierarchy && !enemyControl.characterData.IsDeath)
						{
							return false;
						}
					}
				}
				// If the draw picked an empty slot, the cleared run-out spawners are enough.
				if (this.isLotteryEmptySpawner)
				{
					return true;
				}
				for (int k = 0; k < this.list.Count; k++)
				{
					if (this.list [k].spawner == null)
					{
						continue;
					}
					if (this.list [k].spawner.isPrisonCompletePossible)
					{
						return true;
					}
				}
				return false;
			}
		}

		public override void StartLoading ()
		{
			foreach (ParamaterEnemySpawnerGroup.Entity current in this.list)
			{
				if (current.spawner != null)
				{
					current.spawner.StartLoading ();
				}
			}
			// Remembered so that spawners passed to Add later also start loading.
			this.isStartLoading = true;
		}
		
		private void OnChangeIsPrisonCompletePossible ()
		{
			if (this.onChangeIsPrisonCompletePossible != null)
			{
				this.onChangeIsPrisonCompletePossible ();
			}
		}

		public void Add (ParamaterEnemySpawner spawner, MasterBattleEnemySpawner.Param paramater)
		{
			ParamaterEnemySpawnerGroup.Entity item = new ParamaterEnemySpawnerGroup.Entity
			{
				spawner	= spawner,
				paramater	= paramater,
				kicker	= new SystemKicker( "GroupKicker")
			};
			if (spawner != null)
			{
				// Each spawner's change is forwarded to the group's own listeners, and the spawner
				// shares the group's kickers.
				spawner.onChangeIsPrisonCompletePossible += new Action (this.OnChangeIsPrisonCompletePossible);
				spawner.AddKicker (this.kickerList);
				if (this.isStartLoading)
				{
					spawner.StartLoading ();
				}
				if (this.readyKicker.isKicked)
				{
					spawner.ReadyKicker ();
				}
			}
			this.list.Add (item);
		}
		
		public override void SetSpawnEvent (string spawnEvent, Vector3? position)
		{
			base.SetSpawnEvent (spawnEvent, position);
			for (int i = 0; i < this.list.Count; i++)
			{
				if (this.list [i].spawner != null)
				{
					this.list [i].spawner.SetSpawnEvent (spawnEvent, position);
				}
			}
			// Every spawn event redraws the winner, even if the group was already ready.
			this.LotterySpawner();
		}

		private void LotterySpawner ()
		{
			for (int i = 0; i < this.list.Count; i++)
			{
				if (this.list [i].spawner != null)
				{
					// Clears every ready state first, so only the entry drawn below is made ready.
					this.list [i].spawner.ResetReadyKicker ();
				}
			}
			ParamaterEnemySpawnerGroup.Entity entity = LotteryParamaterUtility.LotteryParamater<ParamaterEnemySpawnerGroup.Entity> (this.list, (ParamaterEnemySpawnerGroup.Entity e) => e.paramater.spawnWeghit);
			if (entity.spawner != null)
			{
				entity.spawner.ReadyKicker ();
				this.isLotteryEmptySpawner = false;
			}
			else
			{
				this.isLotteryEmptySpawner = true;
			}							
			base.ReadyKicker ();
		}

		public override void ReadyKicker ()
		{
			// Does nothing once the group's ready kicker is kicked, so the draw is not repeated
			// here.
			if (this.readyKicker.isKicked)
			{
				return;
			}
			LotterySpawner();
		}
		
		public void SetPosition (Transform transform)
		{
			base.transform.parent	= transform;			
			base.transform.localPosition	= Vector3.zero;
			foreach (ParamaterEnemySpawnerGroup.Entity current in this.list)
			{
				if (current.spawner == null)
				{
					continue;
				}
				// Passing false keeps local values, so offsetPosition is taken relative to the
				// group.
				current.spawner.transform.SetParent (base.transform, false);
				current.spawner.transform.localPosition = current.spawner.offsetPosition;
			}
		}

		public override void StopSpawner ()
		{
			foreach (ParamaterEnemySpawnerGroup.Entity current in this.list)
			{
				if (current.spawner != null)
				{
					current.spawner.StopSpawner ();
				}
			}
		}

		public override void Unload ()
		{
			foreach (ParamaterEnemySpawnerGroup.Entity current in this.list)
			{
				if (current.spawner != null)
				{
					current.spawner.Unload ();
					// Spawner objects are destroyed and the list is emptied, so the group holds
					// nothing afterwards.
					UnityEngine.Object.Destroy (current.spawner.gameObject);
				}
			}
			this.list.Clear ();
		}
	}
