/*
 * Extends the shared component contract with an integer live2dId, where the old variant carries
 * dressId.
 */
using UnityEngine;

namespace MelsaVia {
    public interface INewLive2dNewComponent : IInstantiateComponent,ILive2dNewComponent {
        int live2dId { get; }
    }
}
