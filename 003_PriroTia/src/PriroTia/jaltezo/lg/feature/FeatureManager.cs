/*
 * Tells whether a feature is enabled by indexing the current registration key's feature flags with
 * the enum value.
 */
using System;

namespace PriroTia.jaltezo.lg.feature
{
    class FeatureManager
    {
        public static bool CheckFeature(Feature feature)
        {
            if (Program.currentRegKey == null)
                throw new Exception("Invalid call");
            int fid = (int)feature;
            // PriroTia2014 (12) needs at least 13 flags, otherwise this throws.
            if (fid < 0 || fid >= Program.currentRegKey.ProductFeatures.Length)
                throw new Exception("Invalid feature");
            return Program.currentRegKey.ProductFeatures[fid];
        }
    }
}
