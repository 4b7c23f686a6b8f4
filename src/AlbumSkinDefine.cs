/*
 * Holds the sprite asset names of the album's default skin, one settable string per icon. Each one
 * defaults to its own property name, except Scale_Nomal, whose default is "Scale_Normal".
 */
namespace OwnBuilt.UI
{
    /// <summary>The asset names of the album's default skin set.</summary>
    public class AlbumSkinDefine
    {
        /// <summary>
        /// In each Like and Star pair, the plain name is the toggle's Background icon and the
        /// Collection name is its Checkmark icon, as the tests pair them.
        /// </summary>
        public string Like_Normal { get; set; } = "Like_Normal";
        public string Like_Collection_Normal { get; set; } = "Like_Collection_Normal";
        public string Star_Normal { get; set; } = "Star_Normal";
        public string Star_Collection_Normal { get; set; } = "Star_Collection_Normal";
        /// <summary>
        /// Scale, Full and AlbumList pairs also go to Background and Checkmark in that order.
        /// Lookups by name must spell this one as Scale_Nomal.
        /// </summary>
        public string Scale_Nomal { get; set; } = "Scale_Normal";
        public string Scale_Press { get; set; } = "Scale_Press";
        public string Full_Max_Normal { get; set; } = "Full_Max_Normal";
        public string Full_Min_Normal { get; set; } = "Full_Min_Normal";
        public string AlbumList_Normal { get; set; } = "AlbumList_Normal";
        public string AlbumList_Press { get; set; } = "AlbumList_Press";
        /// <summary>
        /// Download and Quote each have four states. The tests expect Normal on the button's Image
        /// and Press, Disable and Highlighted in its spriteState.
        /// </summary>
        public string Download_Normal { get; set; } = "Download_Normal";
        public string Download_Press { get; set; } = "Download_Press";
        public string Download_Disable { get; set; } = "Download_Disable";
        public string Download_Highlighted { get; set; } = "Download_Highlighted";
        public string Quote_Normal { get; set; } = "Quote_Normal";
        public string Quote_Press { get; set; } = "Quote_Press";
        public string Quote_Disable { get; set; } = "Quote_Disable";
        public string Quote_Highlighted { get; set; } = "Quote_Highlighted";
    }
}
