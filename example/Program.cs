// Does the host's part: loads the plug-in, creates and skins an album, then drives it and prints
// what the album itself shows after each step.
using System;
using System.Linq;
using Autofac;
using Common;
using NAssetsDatabase;
using OwnBuilt.UI;
using UICommon;
using UnityEngine;
using UnityEngine.UI;

// With no arguments it prints the usage and exits with 1. Otherwise args[0] is the title and every
// later argument names one picture, so a title alone gives an empty group.
if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- <title> <picture>...");
    return 1;
}

// Load has to run before any ResolveKeyed call. It builds Container from the [Register] classes of
// both assemblies, and the factories of the sister controls come from the second one.
DependencyInjection.Load(typeof(AlbumControl.AlbumControl).Assembly, typeof(UnityButton.UnityButton).Assembly);
var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("AlbumControl");
Console.WriteLine($"Catalog entry: {info.ControlName}, tooltip {info.Tooltip}, type {info.Type}, thumbnail {info.ThumbnailTexture.name}");

// The catalog entry's Type is the key its factory is registered under. Create returns an IControl,
// so the cast gives access to the album's own members.
var album = (AlbumControl.AlbumControl)DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type).Create();
// Skin suites are keyed by the control type they skin. PlayFrame then runs Start once on every
// behaviour added so far, so each Start runs after the skin is applied.
DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(AlbumControl.AlbumControl)).Apply(album.gameObject);
MonoBehaviour.PlayFrame();
var view = album.GetComponent<Album>();
void Show(string step) =>
    Console.WriteLine($"{step}: title {view.TitleString}, height {view.ContentImageHeight}, picture {view.ContentImage.sprite?.name ?? "none"}");
Show("Created");
// Only public fields that hold a UnityImage or a UnityButton are picked, and the sprite of the
// Image on each one's object is printed.
foreach (var field in album.GetType().GetFields().Where(field => field.GetValue(album) is UnityImage.UnityImage or UnityButton.UnityButton))
{
    Console.WriteLine($"  skin of {field.Name}: {((Component)field.GetValue(album)).GetComponent<Image>().sprite?.name ?? "none"}");
}

album.TitleString = args[0];
album.ContentHeigh = 320;
album.Sprites = new AssetGroupSprite { Sprites = args.Skip(1).Select(name => new Sprite { name = name }).ToList() };
Show("Set");
album.NextImage();
Show("NextImage");
album.PreImage();
Show("PreImage");
// With the arguments "Trip a b c", args.Length is 4, so index 2 shows c, the last picture. Index 4
// is past the end and leaves c shown.
album.TurnToImage(args.Length - 2);
Show($"TurnToImage({args.Length - 2})");
album.TurnToImage(args.Length);
Show($"TurnToImage({args.Length}), out of range");

album.DownLoadOnClick.AddListener(() => Console.WriteLine("event DownLoadOnClick"));
album.QuoteOnClick.AddListener(() => Console.WriteLine("event QuoteOnClick"));
album.CloseOnClick.AddListener(() => Console.WriteLine("event CloseOnClick"));
album.FavToggle.AddListener(on => Console.WriteLine($"event FavToggle {on}"));
album.StarToggle.AddListener(on => Console.WriteLine($"event StarToggle {on}"));
view.GetDownLoadButton().onClick.Invoke();
view.GetQuoteButton().onClick.Invoke();
view.GetColoseButton().onClick.Invoke();
// Setting true and then false changes each toggle twice, so each toggle event fires twice.
foreach (var on in new[] { true, false })
{
    view.GetFavToggle().isOn = on;
    view.GetAppreToggle().isOn = on;
}

// These setters write through to the AlbumHorverTips on the same object, which the next line reads
// back.
album.DownLoadTips.Tips = "Download";
album.DownLoadTips.EnterTime = 0.5f;
album.DownLoadTips.Exittime = 0.2f;
var tips = album.DownLoadTips.GetComponent<AlbumHorverTips>();
Console.WriteLine($"Download tips: {tips.Tips}, enter {tips.Entertime}, exit {tips.Exittime}");
return 0;
