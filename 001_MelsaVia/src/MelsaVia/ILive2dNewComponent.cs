/*
 * Exposes read-only data for an instantiable component: sorting layer and order, character id,
 * position, rotation and scale vectors, and a GameObject asset.
 */
using UnityEngine;

namespace MelsaVia{
    public interface ILive2dNewComponent : IInstantiateComponent {
        int sortingLayer { get; }

        int orderInLayer { get; }

        int characterId { get; }

        Vector3 position { get; }

        Vector3 rotation { get; }

        Vector3 scale { get; }

        GameObject asset { get; }
    }
}
