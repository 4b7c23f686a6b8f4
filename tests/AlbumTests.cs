/*
 * Tests the album plug-in against the stubs. A static constructor loads the plug-in once and keeps
 * what loading printed. NewAlbum creates, skins and starts an album in the same order as the
 * example program. The Parts table drives the checks that each mounted child sits at its layout
 * path and carries its skin icon. Other tests cover stepping through pictures, title and height
 * write-through, click and toggle events, and hover tips. The container and the list of unstarted
 * behaviours are static, so test parallelisation is turned off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlbumControl;
using Autofac;
using Common;
using NAssetsDatabase;
using OwnBuilt.UI;
using UICommon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Control = AlbumControl.AlbumControl;

// The engine stand-in's frame and the host's container are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AlbumTests
{
    /// <summary>Each mounted child: the AlbumControl field, its object's path, and its AlbumSkinDefine icon.</summary>
    private static readonly (string Field, string Path, string Skin)[] Parts =
    {
        ("DownloadButton", "Bottom/Mid/Download", "Download_Normal"),
        ("QuateButton", "Bottom/Mid/Quote", "Quote_Normal"),
        ("FavBg", "Bottom/Left/Fav/Background", "Like_Normal"),
        ("FavCk", "Bottom/Left/Fav/Background/Checkmark", "Like_Collection_Normal"),
        ("StarBg", "Bottom/Left/Appre/Background", "Star_Normal"),
        ("StarCk", "Bottom/Left/Appre/Background/Checkmark", "Star_Collection_Normal"),
        ("ScaleBg", "Bottom/Right/Scale/Background", "Scale_Nomal"),
        ("ScaleCk", "Bottom/Right/Scale/Background/Checkmark", "Scale_Press"),
        ("FullBg", "Bottom/Right/Full/Background", "Full_Max_Normal"),
        ("FullCk", "Bottom/Right/Full/Background/Checkmark", "Full_Min_Normal"),
        ("ListBg", "Bottom/Right/List/Background", "AlbumList_Normal"),
        ("ListCk", "Bottom/Right/List/Background/Checkmark", "AlbumList_Press"),
        ("ContentImage", "Middle/ContentImage", null),
        ("Slider", "Bottom/Right/Scale/Slider", null),
        ("DownLoadTips", "Bottom/Mid/Download", null),
        ("QuoteTips", "Bottom/Mid/Quote", null),
        ("LikeTips", "Bottom/Left/Fav", null),
        ("FavTips", "Bottom/Left/Appre", null),
        ("ScaleTips", "Bottom/Right/Scale", null),
        ("FullTips", "Bottom/Right/Full", null),
        ("ListTips", "Bottom/Right/List", null),
    };

    /// <summary>
    /// Holds the console output of loading, so the module's initialise message can be asserted.
    /// </summary>
    private static readonly string HostLog;

    /// <summary>The host loads the plug-in once, as the program does.</summary>
    static AlbumTests()
    {
        var log = new StringWriter();
        var console = Console.Out;
        // Only output written during Load is caught in log. Restoring the console afterwards sends
        // later output to the real console.
        Console.SetOut(log);
        DependencyInjection.Load(typeof(Control).Assembly, typeof(UnityButton.UnityButton).Assembly);
        Console.SetOut(console);
        HostLog = log.ToString();
    }

    /// <summary>
    /// Factories are keyed by the Named string of their [Register] attribute.
    /// </summary>
    private static IControlFactory Factory(string type) => DependencyInjection.Container.ResolveKeyed<IControlFactory>(type);

    /// <summary>
    /// Reads the default value of the AlbumSkinDefine property with the given name. The Skin column
    /// of Parts therefore holds property names, such as Scale_Nomal.
    /// </summary>
    private static string Icon(string name) => (string)typeof(AlbumSkinDefine).GetProperty(name).GetValue(new AlbumSkinDefine());

    private static Control NewAlbum()
    {
        // The order matters: create by catalog type, apply the suite keyed by the control type,
        // then PlayFrame so each Start runs after the skin is set.
        var album = (Control)Factory(AlbumControlInfo.ControlType).Create();
        DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(Control)).Apply(album.gameObject);
        MonoBehaviour.PlayFrame();
        return album;
    }

    private static Component Part(Control album, string field) => (Component)typeof(Control).GetField(field).GetValue(album);

    /// <summary>
    /// Walks up until it reaches the object with no parent. The root's own name is left out, giving
    /// paths such as "Bottom/Mid/Quote".
    /// </summary>
    private static string PathOf(Component component)
    {
        var names = new List<string>();
        for (var transform = component.transform; transform.parent != null; transform = transform.parent)
        {
            names.Insert(0, transform.gameObject.name);
        }
        return string.Join("/", names);
    }

    [Fact]
    public void LoadingThePluginInitialisesItsModuleAndRegistersItsCatalogEntry()
    {
        Assert.Contains("Module <AlbumControl> Initialize", HostLog);
        var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("AlbumControl");
        Assert.Equal(("图集", "图集", "AlbumControl", "AlbumControl"),
            (info.ControlName, info.Tooltip, info.Type, info.ThumbnailTexture.name));
        Assert.IsType<AlbumControlFactory>(Factory(info.Type));
    }

    [Fact]
    public void CreateMountsEveryChildOnItsObjectAndAppliesTheDefaults()
    {
        // Created with no skin and no PlayFrame, so only the layout and the defaults are checked.
        var album = (Control)Factory("AlbumControl").Create();
        foreach (var (field, path, _) in Parts)
        {
            Assert.Equal(path, PathOf(Part(album, field)));
        }
        // The 11 UnityImages are the ten Background and Checkmark rows plus ContentImage. The 7
        // HoverTips match the seven TipParts.
        Assert.Equal(11, Parts.Count(part => Part(album, part.Field) is UnityImage.UnityImage));
        Assert.Equal(7, Parts.Count(part => Part(album, part.Field) is HoverTips));
        Assert.Equal(("图片查看", 250), (album.TitleString, album.GetComponent<Album>().ContentImageHeight));
    }

    [Fact]
    public void MountWiresAnExistingLayoutAndFailsWithoutOne()
    {
        var template = new AlbumCreator().Create();
        // Mount adds its controls to the given template, not to a copy, so the album's object and
        // the template are the same.
        var album = (Control)Factory("AlbumControl").Mount(template);
        Assert.Same(template, album.gameObject);
        Assert.Same(template.transform.Find("Bottom/Mid/Quote").gameObject, album.QuateButton.gameObject);

        Assert.Throws<ArgumentNullException>(() => Factory("AlbumControl").Mount(null));
        var broken = new AlbumCreator().Create();
        // Setting parent to null takes the List subtree out of its parent's children. Its lookups
        // then find nothing, and Mount ends in a NullReferenceException.
        broken.transform.Find("Bottom/Right/List").parent = null;
        Assert.Throws<NullReferenceException>(() => Factory("AlbumControl").Mount(broken));
    }

    [Fact]
    public void TheSkinSuiteGivesEachPartItsIcons()
    {
        var album = NewAlbum();
        foreach (var (field, _, skin) in Parts.Where(part => part.Skin != null))
        {
            Assert.Equal(Icon(skin), Part(album, field).GetComponent<Image>().sprite.name);
        }
        // ContentImage has no Skin entry, so no sprite is set on it until pictures are given.
        Assert.Null(album.ContentImage.GetComponent<Image>().sprite);
        foreach (var (button, name) in new[] { (album.DownloadButton, "Download"), (album.QuateButton, "Quote") })
        {
            var states = button.GetComponent<Button>().spriteState;
            // The expected icons follow the order pressed, disabled, highlighted.
            Assert.Equal(new[] { Icon(name + "_Press"), Icon(name + "_Disable"), Icon(name + "_Highlighted") },
                new[] { states.pressedSprite.name, states.disabledSprite.name, states.highlightedSprite.name });
        }
    }

    [Fact]
    public void SpritesShowTheGroupAndTheAlbumStepsThroughIt()
    {
        var album = NewAlbum();
        var shown = album.ContentImage.GetComponent<Image>();
        var pictures = new[] { "a", "b", "c" }.Select(name => new Sprite { name = name }).ToList();
        // The stub's group counts as loaded from the start, so its list reaches ThumbSprites as
        // the same instance and the first picture is shown.
        album.Sprites = new AssetGroupSprite { Sprites = pictures };
        Assert.Same(pictures, album.GetComponent<Album>().ThumbSprites);
        Assert.Same(pictures[0], shown.sprite);
        album.NextImage();
        Assert.Same(pictures[1], shown.sprite);
        album.PreImage();
        Assert.Same(pictures[0], shown.sprite);
        album.TurnToImage(2);
        Assert.Same(pictures[2], shown.sprite);

        // Assigning null leaves the previous list in place.
        album.Sprites = null;
        Assert.Same(pictures, album.SpritesData);
    }

    [Fact]
    public void AlbumStaysWithinItsPictures()
    {
        var album = NewAlbum();
        var shown = album.ContentImage.GetComponent<Image>();
        var pictures = new[] { "a", "b" }.Select(name => new Sprite { name = name }).ToList();
        // SpritesData sets the list directly, without a group.
        album.SpritesData = pictures;
        // At index 0, PreImage asks for index -1, which is out of range, so a stays.
        album.PreImage();
        Assert.Same(pictures[0], shown.sprite);
        album.TurnToImage(1);
        // At the last index, NextImage asks for index 2, which is out of range, so b stays.
        album.NextImage();
        Assert.Same(pictures[1], shown.sprite);
        // Both 2 and -1 are out of range for two pictures, so b stays.
        album.TurnToImage(2);
        album.TurnToImage(-1);
        Assert.Same(pictures[1], shown.sprite);
        // An empty list resets the index and clears the shown picture.
        album.SpritesData = new List<Sprite>();
        Assert.Null(shown.sprite);
    }

    [Fact]
    public void TitleAndHeightReachTheAlbum()
    {
        var album = NewAlbum();
        album.TitleString = "Trip";
        // The height sets only sizeDelta.y of the content image's RectTransform and keeps its x.
        album.ContentHeigh = 320;
        var view = album.GetComponent<Album>();
        Assert.Equal("Trip", view.Title.text);
        Assert.Equal(320f, ((RectTransform)view.ContentImage.transform).sizeDelta.y);
    }

    [Fact]
    public void ClicksAndTogglesRaiseTheAlbumEvents()
    {
        var album = NewAlbum();
        var view = album.GetComponent<Album>();
        var raised = new List<string>();
        album.DownLoadOnClick.AddListener(() => raised.Add("DownLoad"));
        album.QuoteOnClick.AddListener(() => raised.Add("Quote"));
        album.CloseOnClick.AddListener(() => raised.Add("Close"));
        album.FavToggle.AddListener(on => raised.Add("Fav " + on));
        album.StarToggle.AddListener(on => raised.Add("Star " + on));
        view.GetDownLoadButton().onClick.Invoke();
        view.GetQuoteButton().onClick.Invoke();
        view.GetColoseButton().onClick.Invoke();
        // Fav is set once and Appre twice. Each set that changes the value raises an event right
        // away, so the order of raised follows the order of these calls.
        view.GetFavToggle().isOn = true;
        view.GetAppreToggle().isOn = true;
        view.GetAppreToggle().isOn = false;
        Assert.Equal(new[] { "DownLoad", "Quote", "Close", "Fav True", "Star True", "Star False" }, raised);

        // With the events set to null, clicking and toggling again must throw nothing. The test
        // passes only if these calls run without an exception.
        album.QuoteOnClick = null;
        album.FavToggle = null;
        view.GetQuoteButton().onClick.Invoke();
        view.GetFavToggle().isOn = false;
    }

    [Fact]
    public void HoverTipsReadAndWriteThroughAndOnlyMount()
    {
        // The AlbumHorverTips is added first, because HoverTips reads and writes through to the
        // one on its object in both directions.
        var target = new GameObject("Tip");
        var horver = target.AddComponent<AlbumHorverTips>();
        var tips = (HoverTips)Factory("HoverTips").Mount(target);
        tips.Tips = "Download";
        tips.EnterTime = 0.5f;
        tips.Exittime = 0.2f;
        Assert.Equal(("Download", 0.5f, 0.2f), (horver.Tips, horver.Entertime, horver.Exittime));
        horver.Tips = "Quote";
        Assert.Equal("Quote", tips.Tips);

        // HoverTips can only be mounted on an existing object. Create throws
        // NotSupportedException, and mounting on null throws ArgumentNullException.
        Assert.Throws<NotSupportedException>(() => Factory("HoverTips").Create());
        Assert.Throws<ArgumentNullException>(() => Factory("HoverTips").Mount(null));
    }
}
