/*
 * Builds a new album object tree with a root "Album" that carries the Album view. Create asks Part
 * for each path; Part walks the tree one name at a time and makes any missing object, so a path
 * asked for again finds the same object. Each object gets the Text, Image, Button, Toggle or
 * AlbumHorverTips that the view, the mounting and the skins look for.
 */
using UnityEngine;
using UnityEngine.UI;

namespace OwnBuilt.UI
{
    /// <summary>Builds the album's layout, the one AlbumControlFactory.Mount and the skin suite look up.</summary>
    public class AlbumCreator
    {
        /// <summary>
        /// Every one of these parts gets an AlbumHorverTips. The two under Bottom/Mid carry their
        /// own Image for button skins. The others get Background and Checkmark children with
        /// Images, and Scale, Full and List get no Toggle.
        /// </summary>
        private static readonly string[] TipParts =
        {
            "Bottom/Left/Fav", "Bottom/Left/Appre", "Bottom/Mid/Download", "Bottom/Mid/Quote",
            "Bottom/Right/Scale", "Bottom/Right/Full", "Bottom/Right/List"
        };

        public GameObject Create()
        {
            var root = new GameObject("Album");
            var album = root.AddComponent<Album>();
            album.Title = Part(root, "Title").AddComponent<Text>();
            album.CloseButton = Part(root, "Close").AddComponent<Button>();
            album.ContentImage = Part(root, "Middle/ContentImage").AddComponent<Image>();
            // The slider's object is made with no component on it.
            Part(root, "Bottom/Right/Scale/Slider");
            foreach (var path in TipParts)
            {
                var part = Part(root, path);
                part.AddComponent<AlbumHorverTips>();
                if (path.StartsWith("Bottom/Mid/"))
                {
                    part.AddComponent<Image>();
                    continue;
                }
                Part(root, path + "/Background").AddComponent<Image>();
                Part(root, path + "/Background/Checkmark").AddComponent<Image>();
            }
            // These objects already exist from the TipParts loop, so Part finds them and these
            // lines only add the controls.
            album.FavToggle = Part(root, "Bottom/Left/Fav").AddComponent<Toggle>();
            album.AppreToggle = Part(root, "Bottom/Left/Appre").AddComponent<Toggle>();
            album.DownLoadButton = Part(root, "Bottom/Mid/Download").AddComponent<Button>();
            album.QuoteButton = Part(root, "Bottom/Mid/Quote").AddComponent<Button>();
            return root;
        }

        /// <summary>Finds the object at path under root, making each missing one on the way.</summary>
        private static GameObject Part(GameObject root, string path)
        {
            var parent = root.transform;
            foreach (var name in path.Split('/'))
            {
                // The lookup takes one name at a time, so it searches only the direct children of
                // the current object.
                var child = parent.Find(name);
                if (child == null)
                {
                    child = new GameObject(name).transform;
                    child.parent = parent;
                }
                parent = child;
            }
            return parent.gameObject;
        }
    }
}
