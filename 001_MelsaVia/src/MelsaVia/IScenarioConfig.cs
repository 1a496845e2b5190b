/*
 * Supplies scenario settings: an asset loader factory, a path string, and a serializer and
 * deserializer converting AbstractParameter arrays to and from bytes.
 */
using System;

namespace MelsaVia {
    public interface IScenarioConfig {

        ScenarioAsyncAssetLoaderFactory assetLoaderFactory { get; }

        Func<AbstractParameter[], byte[]> serializer { get; }

        Func<byte[], AbstractParameter[]> deserializer { get; }

        String scenarioPath { get; }
    }
}
