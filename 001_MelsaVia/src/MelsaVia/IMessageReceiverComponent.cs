/*
 * Declares one generic ReceiveMessage method whose argument is passed untyped, apart from its type
 * parameter.
 */
using UnityEngine;

namespace MelsaVia {
    public interface IMessageReceiverComponent {
        void ReceiveMessage<T>(object arg);
    }
}
