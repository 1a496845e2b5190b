/*
 * Response carrying dress, dress note step and combination ability arrays side by side.
 */
namespace Magic
{
	public class DressListAllResponse : MagicResBase
	{
		public DataDressAll[] dataDressList;
		public DataDressNoteStepAll[] dataDressNoteStepList;
		public DataCombinationAbilityAll[] dataCombinationAbilityList;
	}
}
