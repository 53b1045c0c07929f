/*
 * Holds one side-menu entry: its title, icon, text colour and target type.
 */
using System;

namespace RalneTix.SidebarMenu
{
    public class MasterPageItem
    {
        public string Title { get; set; }

        public string Icon { get; set; }

        public Type TargetType { get; set; }

        public Xamarin.Forms.Color TextColor { get; set; }

    }
}
