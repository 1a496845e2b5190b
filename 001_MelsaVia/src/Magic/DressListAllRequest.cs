/*
 * Parameterless request for the full dress list; it declares no fields of its own.
 */
using Aries.Http;


namespace Magic
{
	public class DressListAllRequest : ReqBase, TelvonexReqBase
	{
		public DressListAllRequest(){ }
	}
}
