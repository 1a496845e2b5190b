using System;
using System.Collections.Generic;
using System.Reflection;
using Aries.Http;
using MessagePack;
using MessagePack.Resolvers;

namespace Magic
{
	/// <summary>
	/// Requests and replies as MessagePack maps keyed by field name. A request is sent as the map
	/// of its public fields, so its constructors need not match them.
	/// </summary>
	public static class SignedMsgPackDataAPI
	{
		/// <summary>
		/// A connection that posts the request to url. A 200 reply is decoded into TRes (null when
		/// empty or nil) for onSuccess; any other status carries a {code} for onLogicalError, or the
		/// default handler when that is null; a failed request goes to onError, or to the task.
		/// </summary>
		public static Connection Post<TReq, TRes>(string url, TReq request, Action<TRes> onSuccess, Action<TelvonexResError, TRes> onLogicalError = null, Action<string> onError = null)
			where TReq : ReqBase
			where TRes : MagicResBase
		{
			MessagePackSerializerOptions options = ContractlessStandardResolver.Options;
			Dictionary<string, object> fields = new Dictionary<string, object>();
			foreach (FieldInfo field in typeof(TReq).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				fields[field.Name] = field.GetValue(request);
			}
			return new Connection(url, MessagePackSerializer.Serialize(fields, options), (status, body) =>
			{
				TRes response = body.Length == 0 ? null : MessagePackSerializer.Deserialize<TRes>(body, options);
				if (status == 200)
				{
					onSuccess(response);
				}
				else if (onLogicalError != null)
				{
					onLogicalError(MessagePackSerializer.Deserialize<TelvonexResError>(body, options), response);
				}
				else
				{
					MagicMsgPackDataAPI.DefaultOnLogicalErrorHandler(MessagePackSerializer.Deserialize<TelvonexResError>(body, options));
				}
			}, onError);
		}
	}
}
