/*
 * Module entry point for AlbumControl; its Initialize only writes a log line.
 */
using Tomato.Modularity;

namespace AlbumControl
{
    [Module(OnDemand = false, ModuleName = "AlbumControl")]
    public class AlbumControlModule : IModule
    {
       
        public void Initialize(object parameter)
        {
            UnityEngine.Debug.Log("Module <AlbumControl> Initialize");
        }
    }
}
