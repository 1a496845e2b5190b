/*
 * Extends the shared component contract with an integer dressId, where the new variant carries
 * live2dId.
 */
using UnityEngine;

namespace MelsaVia{
    public interface IOldLive2dNewComponent : IInstantiateComponent,ILive2dNewComponent {
        int dressId { get; }
    }
}
