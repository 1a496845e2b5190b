/*
 * Builds a controller's serialized data by hand, with one layer, one state machine, two states,
 * two transitions and one clip. The clip is added through L2DAnimatorMotion.Build. The test puts
 * the data into the controller's non-public serializedData field by reflection and calls
 * OnAfterDeserialize, which rebuilds the object graph. The asserts then check that every index in
 * the data was turned into a reference: state transition destinations, the any-state transition,
 * and the clip motion looked up from motionType and motionIndex.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests.Foundation
{
	public class L2DAnimatorControllerTests : EngineTest
	{
		[Fact]
		public void RebuildsLayersStatesTransitionsAndMotionsFromItsSerializedData()
		{
			// stateIndexes { 0, 1 } point at the two states added later, so their order sets
			// "idle" before "smile". anyStateTransitionIndexes { 1 } picks "toIdle", whose
			// destination index is 0.
			var data = new L2DAnimatorController.SerializedData
			{
				name = "face",
				layers = new List<L2DAnimatorControllerLayer.SerializedData> { new L2DAnimatorControllerLayer.SerializedData { name = "Base", stateMachineIndex = 0 } },
				stateMachines = new List<L2DAnimatorStateMachine.SerializedData> { new L2DAnimatorStateMachine.SerializedData { name = "sm", stateIndexes = new[] { 0, 1 }, anyStateTransitionIndexes = new[] { 1 } } },
				states = new List<L2DAnimatorState.SerializedData>(),
				transitions = new List<L2DAnimatorStateTransition.SerializedData>
				{
					new L2DAnimatorStateTransition.SerializedData { name = "toSmile", destinationStateIndex = 1 },
					new L2DAnimatorStateTransition.SerializedData { name = "toIdle", destinationStateIndex = 0 },
				},
				animationClips = new List<L2DAnimatorAnimationClip.SerializedData>(),
			};
			var clip = new AnimationClip { name = "smile", length = 2f };
			Assert.Equal("AnimationClip", L2DAnimatorMotion.Translate(clip));
			// Build records the clip in data and returns its index, which the smile state below
			// uses as its motionIndex.
			int clipIndex = L2DAnimatorMotion.Build(data, clip);
			// A null motionType leaves this state with no motion; the last assert checks this.
			data.states.Add(new L2DAnimatorState.SerializedData { name = "idle", motionType = null, transitionIndexes = new[] { 0 } });
			data.states.Add(new L2DAnimatorState.SerializedData { name = "smile", motionType = L2DAnimatorMotion.Translate(clip), motionIndex = clipIndex, transitionIndexes = new int[0] });

			var controller = ScriptableObject.CreateInstance<L2DAnimatorController>();
			// The field is non-public, so reflection is the only way to set it before
			// OnAfterDeserialize reads it.
			typeof(L2DAnimatorController).GetField("serializedData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(controller, data);
			controller.OnAfterDeserialize();

			Assert.Equal("face", controller.name);
			L2DAnimatorStateMachine machine = Assert.Single(controller.layers).stateMachine;
			Assert.Equal(new[] { "idle", "smile" }, System.Array.ConvertAll(machine.states, s => s.name));
			// Idle's transition index 0 is "toSmile", whose destination index 1 resolves to the
			// smile state.
			Assert.Same(machine.states[1], machine.states[0].transitions[0].destinationState);
			Assert.Same(machine.states[0], machine.anyStateTransitions[0].destinationState);
			var motion = Assert.IsType<L2DAnimatorAnimationClip>(machine.states[1].motion);
			Assert.Equal("smile", motion.name);
			Assert.Equal(2f, motion.length);
			Assert.Null(machine.states[0].motion);
		}
	}
}
