using System.Collections.Generic;
using Brimeto.Ems.Cross.Handler;

namespace Brimeto.Ems.Lsi
{
    /// <summary>
    /// The data manager with change events: each carries the dataset id, and the feature events the
    /// ids of the features changed. Nothing is raised while EnabledInvalidated is false.
    /// </summary>
    public interface IDataManagerWithMonitor : IDataManager
    {
        bool EnabledInvalidated { get; set; }

        event ProtectedEventHandler<int, int> FeatureInvalidated;

        event ProtectedEventHandler<int, List<int>> FeaturesInvalidated;

        event ProtectedEventHandler<int> DataSetInvalidated;
    }
}
