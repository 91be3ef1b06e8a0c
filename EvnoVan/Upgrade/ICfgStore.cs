/*
 * Contract for filling a given AppSyncConfig from some backing store.
 */
namespace EvnoVan.Upgrade
{
    public interface ICfgStore
    {
        void LoadConfig(AppSyncConfig cfg);
    }
}
