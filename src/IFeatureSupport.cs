/*
 * Answers whether a feature, identified by a string id, is supported.
 */
namespace NorteNor.Interop
{
    public interface IFeatureSupport
    {
        bool IsSupported(string featureId);
    }
}
