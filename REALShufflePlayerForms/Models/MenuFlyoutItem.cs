/*
 * Menu entry holding an icon, text and a click action.
 */
using System;

namespace REALShufflePlayer.Forms.Models
{
    public class MenuFlyoutItem
    {
        public Action Click { get; set; }

        public string Icon { get; set; }

        public string Text { get; set; }
    }
}
