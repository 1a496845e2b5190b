/*
 * Checks the party sort dialog over three DataDressAll rows in MemoryDataStore. PartyState's list
 * starts in its default order, and the dialog disables the buttons of the current priority and
 * order. Sorting with new ones stores them on PartyState, re-sorts the list and returns PartyFlow
 * to Top with the dialog removed.
 */
using System.Linq;
using Aries.Common;
using Magic;
using NGUIComponents;
using UnityEngine;
using Xunit;

namespace Tests.Dress
{
	public class PartySortTests : DressTest
	{
		[Fact]
		public void TheSortDialogShowsTheCurrentChoiceStoresTheNewOneAndResorts()
		{
			MemoryDataStore.Instance.SetModel(new[] {
				new DataDressAll { dataDressId = 1, masterDressId = 10, dressLevel = 3 },
				new DataDressAll { dataDressId = 2, masterDressId = 11, dressLevel = 1 },
				new DataDressAll { dataDressId = 3, masterDressId = 10, dressLevel = 2 } });
			Load("""
				{ "name": "Flow", "components": [ { "type": "ArborFSM", "fields": { "states": [ { "name": "Party", "behaviours": [ "/Flow/Party" ] } ] } } ],
				  "children": [ { "name": "Party", "components": [ { "type": "PartyState" } ], "children": [
				    { "name": "PartyFlow", "components": [ { "type": "ArborFSM", "fields": { "playOnStart": false, "states": [
				        { "name": "Sort", "behaviours": [ "/Flow/Party/PartyFlow/Sort" ] }, { "name": "Top" } ] } } ],
				      "children": [ { "name": "Sort", "components": [ { "type": "PartySortState", "fields": { "_backStateLink": "Top" } } ] } ] } ] } ] }
				""");
			var party = GameObject.Find("Party").GetComponent<PartyState>();
			// The default order gives ids 1, 3, 2, which are the dresses at levels 3, 2 and 1.
			Assert.Equal(new ulong[] { 1, 3, 2 }, party.uiDataMdList.Select(x => x.dataDress.dataDressId));
			Assert.False(GameObject.Find("priority0").GetComponent<XIUIFrameButton>().IsEnabled);
			Assert.False(GameObject.Find("order0").GetComponent<XIUIFrameButton>().IsEnabled);

			Tap("priority2");
			Tap("order1");
			Tap("btnSort");
			// The tapped indexes, priority 2 and order 1, are what PartyState keeps.
			Assert.Equal((2, 1), (party.numPriority, party.numOrder));
			Assert.Equal(new ulong[] { 3, 1, 2 }, party.uiDataMdList.Select(x => x.dataDress.dataDressId));
			Assert.Equal("Top", StateOf("PartyFlow"));
			Assert.Null(GameObject.Find("UITeamSort(Clone)"));
		}
	}
}
