#pragma warning disable 1591

namespace Quariro.NEL.Quariro_NEL_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2604")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal partial class XamlTypeInfoProvider
    {
        private string[] _typeNameTable;

        private global::System.Type[] _typeTable;

        private global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders = new global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Markup.IXamlMetadataProvider>();

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock (this._xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByType.TryGetValue(type, out xamlType))
                {
                    return xamlType;
                }

                int typeIndex = LookupTypeIndexByType(type);
                if (typeIndex != -1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }
                
                global::Quariro.NEL.Quariro_NEL_XamlTypeInfo.XamlUserType xamlUserType = xamlType as global::Quariro.NEL.Quariro_NEL_XamlTypeInfo.XamlUserType;
                if (xamlType == null || (xamlUserType != null && xamlUserType.IsReturnTypeStub && !xamlUserType.IsLocalType))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType typeFromOtherProvider = CheckOtherMetadataProvidersForType(type);
                    if (typeFromOtherProvider != null)
                    {
                        if (typeFromOtherProvider.IsConstructible || xamlType == null)
                        {
                            xamlType = typeFromOtherProvider;
                        }
                    }
                }

                if (xamlType != null)
                {
                    _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                    _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
                }
            }
            return xamlType;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType;
            lock (this._xamlTypeCacheByType)
            {
                if (_xamlTypeCacheByName.TryGetValue(typeName, out xamlType))
                {
                    return xamlType;
                }

                int typeIndex = LookupTypeIndexByName(typeName);
                if (typeIndex != -1)
                {
                    xamlType = CreateXamlType(typeIndex);
                }

                global::Quariro.NEL.Quariro_NEL_XamlTypeInfo.XamlUserType xamlUserType = xamlType as global::Quariro.NEL.Quariro_NEL_XamlTypeInfo.XamlUserType;
                if (xamlType == null || (xamlUserType != null && xamlUserType.IsReturnTypeStub && !xamlUserType.IsLocalType))
                {
                    global::Microsoft.UI.Xaml.Markup.IXamlType typeFromOtherProvider = CheckOtherMetadataProvidersForName(typeName);
                    if (typeFromOtherProvider != null)
                    {
                        if (typeFromOtherProvider.IsConstructible || xamlType == null)
                        {
                            xamlType = typeFromOtherProvider;
                        }
                    }
                }

                if (xamlType != null)
                {
                    _xamlTypeCacheByName.Add(xamlType.FullName, xamlType);
                    _xamlTypeCacheByType.Add(xamlType.UnderlyingType, xamlType);
                }
            }
            return xamlType;
        }

        public global::Microsoft.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            if (string.IsNullOrEmpty(longMemberName))
            {
                return null;
            }
            global::Microsoft.UI.Xaml.Markup.IXamlMember xamlMember;
            lock (this._xamlMembers)
            {
                if (_xamlMembers.TryGetValue(longMemberName, out xamlMember))
                {
                    return xamlMember;
                }

                xamlMember = CreateXamlMember(longMemberName);
                if (xamlMember != null)
                {
                    _xamlMembers.Add(longMemberName, xamlMember);
                }
            }
            return xamlMember;
        }

        private void InitTypeTables()
        {
            this._typeNameTable = new string[111];
            this._typeNameTable[0] = "Microsoft.UI.Xaml.Controls.XamlControlsResources";
            this._typeNameTable[1] = "Microsoft.UI.Xaml.ResourceDictionary";
            this._typeNameTable[2] = "Object";
            this._typeNameTable[3] = "Boolean";
            this._typeNameTable[4] = "Microsoft.UI.Xaml.Media.AcrylicBrush";
            this._typeNameTable[5] = "Microsoft.UI.Xaml.Media.XamlCompositionBrushBase";
            this._typeNameTable[6] = "Windows.UI.Color";
            this._typeNameTable[7] = "System.ValueType";
            this._typeNameTable[8] = "Double";
            this._typeNameTable[9] = "System.Nullable`1<Double>";
            this._typeNameTable[10] = "TimeSpan";
            this._typeNameTable[11] = "Quariro.NEL.Views.Accounts.AccountsPage";
            this._typeNameTable[12] = "Microsoft.UI.Xaml.Controls.Page";
            this._typeNameTable[13] = "Microsoft.UI.Xaml.Controls.UserControl";
            this._typeNameTable[14] = "Microsoft.UI.Xaml.Controls.InfoBar";
            this._typeNameTable[15] = "Microsoft.UI.Xaml.Controls.Control";
            this._typeNameTable[16] = "String";
            this._typeNameTable[17] = "Microsoft.UI.Xaml.Controls.InfoBarSeverity";
            this._typeNameTable[18] = "System.Enum";
            this._typeNameTable[19] = "Microsoft.UI.Xaml.Controls.Primitives.ButtonBase";
            this._typeNameTable[20] = "System.Windows.Input.ICommand";
            this._typeNameTable[21] = "Microsoft.UI.Xaml.Style";
            this._typeNameTable[22] = "Microsoft.UI.Xaml.DataTemplate";
            this._typeNameTable[23] = "Microsoft.UI.Xaml.Controls.IconSource";
            this._typeNameTable[24] = "Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings";
            this._typeNameTable[25] = "Microsoft.UI.Xaml.DependencyObject";
            this._typeNameTable[26] = "Quariro.NEL.Views.Home.HomePage";
            this._typeNameTable[27] = "Quariro.NEL.Views.Irc.IrcPage";
            this._typeNameTable[28] = "Microsoft.UI.Xaml.Controls.ProgressBar";
            this._typeNameTable[29] = "Microsoft.UI.Xaml.Controls.Primitives.RangeBase";
            this._typeNameTable[30] = "Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings";
            this._typeNameTable[31] = "Microsoft.UI.Xaml.Controls.PersonPicture";
            this._typeNameTable[32] = "Microsoft.UI.Xaml.Media.ImageSource";
            this._typeNameTable[33] = "Int32";
            this._typeNameTable[34] = "Windows.ApplicationModel.Contacts.Contact";
            this._typeNameTable[35] = "Microsoft.UI.Xaml.Controls.PersonPictureTemplateSettings";
            this._typeNameTable[36] = "Quariro.NEL.Views.Launch.LaunchPage";
            this._typeNameTable[37] = "Microsoft.UI.Xaml.Thickness";
            this._typeNameTable[38] = "Microsoft.UI.Xaml.Controls.ProgressRing";
            this._typeNameTable[39] = "Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings";
            this._typeNameTable[40] = "Microsoft.UI.Xaml.Controls.AnimatedIcon";
            this._typeNameTable[41] = "Microsoft.UI.Xaml.Controls.IconElement";
            this._typeNameTable[42] = "Microsoft.UI.Xaml.Controls.IAnimatedVisualSource2";
            this._typeNameTable[43] = "Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedSettingsVisualSource";
            this._typeNameTable[44] = "System.Collections.Generic.IReadOnlyDictionary`2<String, Double>";
            this._typeNameTable[45] = "Quariro.NEL.Views.Login.LoginPage";
            this._typeNameTable[46] = "Quariro.NEL.Views.Log.LogPage";
            this._typeNameTable[47] = "Quariro.NEL.Views.Proxy.ProxyPage";
            this._typeNameTable[48] = "Microsoft.UI.Xaml.Controls.NumberBox";
            this._typeNameTable[49] = "Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode";
            this._typeNameTable[50] = "Windows.Globalization.NumberFormatting.INumberFormatter2";
            this._typeNameTable[51] = "Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase";
            this._typeNameTable[52] = "Microsoft.UI.Xaml.Media.SolidColorBrush";
            this._typeNameTable[53] = "Microsoft.UI.Xaml.TextReadingOrder";
            this._typeNameTable[54] = "Microsoft.UI.Xaml.Controls.NumberBoxValidationMode";
            this._typeNameTable[55] = "Quariro.NEL.Views.Servers.ServerDetailPage";
            this._typeNameTable[56] = "Microsoft.UI.Xaml.Controls.ItemsRepeater";
            this._typeNameTable[57] = "Microsoft.UI.Xaml.FrameworkElement";
            this._typeNameTable[58] = "Microsoft.UI.Xaml.Controls.Layout";
            this._typeNameTable[59] = "Microsoft.UI.Xaml.Media.Brush";
            this._typeNameTable[60] = "Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider";
            this._typeNameTable[61] = "Microsoft.UI.Xaml.Controls.ItemsSourceView";
            this._typeNameTable[62] = "Microsoft.UI.Xaml.Controls.UniformGridLayout";
            this._typeNameTable[63] = "Microsoft.UI.Xaml.Controls.VirtualizingLayout";
            this._typeNameTable[64] = "Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch";
            this._typeNameTable[65] = "Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification";
            this._typeNameTable[66] = "Microsoft.UI.Xaml.Controls.Orientation";
            this._typeNameTable[67] = "Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation";
            this._typeNameTable[68] = "Quariro.NEL.Views.Servers.ServerGameShopPage";
            this._typeNameTable[69] = "Quariro.NEL.Views.Servers.ServerLaunchSettingsPage";
            this._typeNameTable[70] = "Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedFindVisualSource";
            this._typeNameTable[71] = "Quariro.NEL.Views.Servers.ServerListPage";
            this._typeNameTable[72] = "System.Collections.ObjectModel.ObservableCollection`1<Quariro.NEL.Views.Servers.ServerItem>";
            this._typeNameTable[73] = "System.Collections.ObjectModel.Collection`1<Quariro.NEL.Views.Servers.ServerItem>";
            this._typeNameTable[74] = "Quariro.NEL.Views.Servers.ServerItem";
            this._typeNameTable[75] = "Microsoft.UI.Xaml.Visibility";
            this._typeNameTable[76] = "Microsoft.UI.Xaml.Media.Imaging.BitmapImage";
            this._typeNameTable[77] = "Quariro.NEL.Views.Servers.ServerModPage";
            this._typeNameTable[78] = "Quariro.NEL.Views.Servers.ServerPluginSelectionPage";
            this._typeNameTable[79] = "Quariro.NEL.Views.Servers.ServerRoleDetailPage";
            this._typeNameTable[80] = "Quariro.NEL.Views.Servers.ServerRolePage";
            this._typeNameTable[81] = "Quariro.NEL.Views.Servers.ServerSkinPage";
            this._typeNameTable[82] = "Quariro.NEL.Views.Servers.ServersPage";
            this._typeNameTable[83] = "Quariro.NEL.Views.Settings.SettingsPage";
            this._typeNameTable[84] = "Quariro.NEL.Views.Shell.MainWindow";
            this._typeNameTable[85] = "Microsoft.UI.Xaml.Window";
            this._typeNameTable[86] = "Microsoft.UI.Xaml.Controls.NavigationView";
            this._typeNameTable[87] = "Microsoft.UI.Xaml.Controls.ContentControl";
            this._typeNameTable[88] = "Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible";
            this._typeNameTable[89] = "Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode";
            this._typeNameTable[90] = "System.Collections.Generic.IList`1<Object>";
            this._typeNameTable[91] = "Microsoft.UI.Xaml.Controls.AutoSuggestBox";
            this._typeNameTable[92] = "Microsoft.UI.Xaml.UIElement";
            this._typeNameTable[93] = "Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode";
            this._typeNameTable[94] = "Microsoft.UI.Xaml.Controls.StyleSelector";
            this._typeNameTable[95] = "Microsoft.UI.Xaml.Controls.DataTemplateSelector";
            this._typeNameTable[96] = "Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode";
            this._typeNameTable[97] = "Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus";
            this._typeNameTable[98] = "Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled";
            this._typeNameTable[99] = "Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings";
            this._typeNameTable[100] = "Microsoft.UI.Xaml.CornerRadius";
            this._typeNameTable[101] = "Microsoft.UI.Xaml.Controls.NavigationViewItem";
            this._typeNameTable[102] = "Microsoft.UI.Xaml.Controls.NavigationViewItemBase";
            this._typeNameTable[103] = "Microsoft.UI.Xaml.Controls.InfoBadge";
            this._typeNameTable[104] = "Microsoft.UI.Xaml.Controls.NavigationViewItemHeader";
            this._typeNameTable[105] = "Microsoft.UI.Xaml.Controls.NavigationViewItemSeparator";
            this._typeNameTable[106] = "Quariro.NEL.Views.Shell.ShellPage";
            this._typeNameTable[107] = "Quariro.NEL.Views.Shop.ShopPage";
            this._typeNameTable[108] = "Quariro.NEL.Views.Wallet.WalletPage";
            this._typeNameTable[109] = "Microsoft.UI.Xaml.Controls.TreeViewNode";
            this._typeNameTable[110] = "System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>";

            this._typeTable = new global::System.Type[111];
            this._typeTable[0] = typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources);
            this._typeTable[1] = typeof(global::Microsoft.UI.Xaml.ResourceDictionary);
            this._typeTable[2] = typeof(global::System.Object);
            this._typeTable[3] = typeof(global::System.Boolean);
            this._typeTable[4] = typeof(global::Microsoft.UI.Xaml.Media.AcrylicBrush);
            this._typeTable[5] = typeof(global::Microsoft.UI.Xaml.Media.XamlCompositionBrushBase);
            this._typeTable[6] = typeof(global::Windows.UI.Color);
            this._typeTable[7] = typeof(global::System.ValueType);
            this._typeTable[8] = typeof(global::System.Double);
            this._typeTable[9] = typeof(global::System.Nullable<global::System.Double>);
            this._typeTable[10] = typeof(global::System.TimeSpan);
            this._typeTable[11] = typeof(global::Quariro.NEL.Views.Accounts.AccountsPage);
            this._typeTable[12] = typeof(global::Microsoft.UI.Xaml.Controls.Page);
            this._typeTable[13] = typeof(global::Microsoft.UI.Xaml.Controls.UserControl);
            this._typeTable[14] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBar);
            this._typeTable[15] = typeof(global::Microsoft.UI.Xaml.Controls.Control);
            this._typeTable[16] = typeof(global::System.String);
            this._typeTable[17] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBarSeverity);
            this._typeTable[18] = typeof(global::System.Enum);
            this._typeTable[19] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.ButtonBase);
            this._typeTable[20] = typeof(global::System.Windows.Input.ICommand);
            this._typeTable[21] = typeof(global::Microsoft.UI.Xaml.Style);
            this._typeTable[22] = typeof(global::Microsoft.UI.Xaml.DataTemplate);
            this._typeTable[23] = typeof(global::Microsoft.UI.Xaml.Controls.IconSource);
            this._typeTable[24] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings);
            this._typeTable[25] = typeof(global::Microsoft.UI.Xaml.DependencyObject);
            this._typeTable[26] = typeof(global::Quariro.NEL.Views.Home.HomePage);
            this._typeTable[27] = typeof(global::Quariro.NEL.Views.Irc.IrcPage);
            this._typeTable[28] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressBar);
            this._typeTable[29] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase);
            this._typeTable[30] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings);
            this._typeTable[31] = typeof(global::Microsoft.UI.Xaml.Controls.PersonPicture);
            this._typeTable[32] = typeof(global::Microsoft.UI.Xaml.Media.ImageSource);
            this._typeTable[33] = typeof(global::System.Int32);
            this._typeTable[34] = typeof(global::Windows.ApplicationModel.Contacts.Contact);
            this._typeTable[35] = typeof(global::Microsoft.UI.Xaml.Controls.PersonPictureTemplateSettings);
            this._typeTable[36] = typeof(global::Quariro.NEL.Views.Launch.LaunchPage);
            this._typeTable[37] = typeof(global::Microsoft.UI.Xaml.Thickness);
            this._typeTable[38] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing);
            this._typeTable[39] = typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings);
            this._typeTable[40] = typeof(global::Microsoft.UI.Xaml.Controls.AnimatedIcon);
            this._typeTable[41] = typeof(global::Microsoft.UI.Xaml.Controls.IconElement);
            this._typeTable[42] = typeof(global::Microsoft.UI.Xaml.Controls.IAnimatedVisualSource2);
            this._typeTable[43] = typeof(global::Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedSettingsVisualSource);
            this._typeTable[44] = typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::System.Double>);
            this._typeTable[45] = typeof(global::Quariro.NEL.Views.Login.LoginPage);
            this._typeTable[46] = typeof(global::Quariro.NEL.Views.Log.LogPage);
            this._typeTable[47] = typeof(global::Quariro.NEL.Views.Proxy.ProxyPage);
            this._typeTable[48] = typeof(global::Microsoft.UI.Xaml.Controls.NumberBox);
            this._typeTable[49] = typeof(global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode);
            this._typeTable[50] = typeof(global::Windows.Globalization.NumberFormatting.INumberFormatter2);
            this._typeTable[51] = typeof(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase);
            this._typeTable[52] = typeof(global::Microsoft.UI.Xaml.Media.SolidColorBrush);
            this._typeTable[53] = typeof(global::Microsoft.UI.Xaml.TextReadingOrder);
            this._typeTable[54] = typeof(global::Microsoft.UI.Xaml.Controls.NumberBoxValidationMode);
            this._typeTable[55] = typeof(global::Quariro.NEL.Views.Servers.ServerDetailPage);
            this._typeTable[56] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsRepeater);
            this._typeTable[57] = typeof(global::Microsoft.UI.Xaml.FrameworkElement);
            this._typeTable[58] = typeof(global::Microsoft.UI.Xaml.Controls.Layout);
            this._typeTable[59] = typeof(global::Microsoft.UI.Xaml.Media.Brush);
            this._typeTable[60] = typeof(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider);
            this._typeTable[61] = typeof(global::Microsoft.UI.Xaml.Controls.ItemsSourceView);
            this._typeTable[62] = typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayout);
            this._typeTable[63] = typeof(global::Microsoft.UI.Xaml.Controls.VirtualizingLayout);
            this._typeTable[64] = typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch);
            this._typeTable[65] = typeof(global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification);
            this._typeTable[66] = typeof(global::Microsoft.UI.Xaml.Controls.Orientation);
            this._typeTable[67] = typeof(global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation);
            this._typeTable[68] = typeof(global::Quariro.NEL.Views.Servers.ServerGameShopPage);
            this._typeTable[69] = typeof(global::Quariro.NEL.Views.Servers.ServerLaunchSettingsPage);
            this._typeTable[70] = typeof(global::Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedFindVisualSource);
            this._typeTable[71] = typeof(global::Quariro.NEL.Views.Servers.ServerListPage);
            this._typeTable[72] = typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Quariro.NEL.Views.Servers.ServerItem>);
            this._typeTable[73] = typeof(global::System.Collections.ObjectModel.Collection<global::Quariro.NEL.Views.Servers.ServerItem>);
            this._typeTable[74] = typeof(global::Quariro.NEL.Views.Servers.ServerItem);
            this._typeTable[75] = typeof(global::Microsoft.UI.Xaml.Visibility);
            this._typeTable[76] = typeof(global::Microsoft.UI.Xaml.Media.Imaging.BitmapImage);
            this._typeTable[77] = typeof(global::Quariro.NEL.Views.Servers.ServerModPage);
            this._typeTable[78] = typeof(global::Quariro.NEL.Views.Servers.ServerPluginSelectionPage);
            this._typeTable[79] = typeof(global::Quariro.NEL.Views.Servers.ServerRoleDetailPage);
            this._typeTable[80] = typeof(global::Quariro.NEL.Views.Servers.ServerRolePage);
            this._typeTable[81] = typeof(global::Quariro.NEL.Views.Servers.ServerSkinPage);
            this._typeTable[82] = typeof(global::Quariro.NEL.Views.Servers.ServersPage);
            this._typeTable[83] = typeof(global::Quariro.NEL.Views.Settings.SettingsPage);
            this._typeTable[84] = typeof(global::Quariro.NEL.Views.Shell.MainWindow);
            this._typeTable[85] = typeof(global::Microsoft.UI.Xaml.Window);
            this._typeTable[86] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationView);
            this._typeTable[87] = typeof(global::Microsoft.UI.Xaml.Controls.ContentControl);
            this._typeTable[88] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible);
            this._typeTable[89] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode);
            this._typeTable[90] = typeof(global::System.Collections.Generic.IList<global::System.Object>);
            this._typeTable[91] = typeof(global::Microsoft.UI.Xaml.Controls.AutoSuggestBox);
            this._typeTable[92] = typeof(global::Microsoft.UI.Xaml.UIElement);
            this._typeTable[93] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode);
            this._typeTable[94] = typeof(global::Microsoft.UI.Xaml.Controls.StyleSelector);
            this._typeTable[95] = typeof(global::Microsoft.UI.Xaml.Controls.DataTemplateSelector);
            this._typeTable[96] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode);
            this._typeTable[97] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus);
            this._typeTable[98] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled);
            this._typeTable[99] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings);
            this._typeTable[100] = typeof(global::Microsoft.UI.Xaml.CornerRadius);
            this._typeTable[101] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItem);
            this._typeTable[102] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase);
            this._typeTable[103] = typeof(global::Microsoft.UI.Xaml.Controls.InfoBadge);
            this._typeTable[104] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemHeader);
            this._typeTable[105] = typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemSeparator);
            this._typeTable[106] = typeof(global::Quariro.NEL.Views.Shell.ShellPage);
            this._typeTable[107] = typeof(global::Quariro.NEL.Views.Shop.ShopPage);
            this._typeTable[108] = typeof(global::Quariro.NEL.Views.Wallet.WalletPage);
            this._typeTable[109] = typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode);
            this._typeTable[110] = typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>);
        }

        private int LookupTypeIndexByName(string typeName)
        {
            if (this._typeNameTable == null)
            {
                InitTypeTables();
            }
            for (int i=0; i<this._typeNameTable.Length; i++)
            {
                if (string.CompareOrdinal(this._typeNameTable[i], typeName)==0)
                {
                    return i;
                }
            }
            return -1;
        }

        private int LookupTypeIndexByType(global::System.Type type)
        {
            if (this._typeTable == null)
            {
                InitTypeTables();
            }
            for(int i=0; i<this._typeTable.Length; i++)
            {
                if (type == this._typeTable[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private object Activate_0_XamlControlsResources() { return new global::Microsoft.UI.Xaml.Controls.XamlControlsResources(); }
        private object Activate_4_AcrylicBrush() { return new global::Microsoft.UI.Xaml.Media.AcrylicBrush(); }
        private object Activate_11_AccountsPage() { return new global::Quariro.NEL.Views.Accounts.AccountsPage(); }
        private object Activate_14_InfoBar() { return new global::Microsoft.UI.Xaml.Controls.InfoBar(); }
        private object Activate_24_InfoBarTemplateSettings() { return new global::Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings(); }
        private object Activate_26_HomePage() { return new global::Quariro.NEL.Views.Home.HomePage(); }
        private object Activate_27_IrcPage() { return new global::Quariro.NEL.Views.Irc.IrcPage(); }
        private object Activate_28_ProgressBar() { return new global::Microsoft.UI.Xaml.Controls.ProgressBar(); }
        private object Activate_31_PersonPicture() { return new global::Microsoft.UI.Xaml.Controls.PersonPicture(); }
        private object Activate_34_Contact() { return new global::Windows.ApplicationModel.Contacts.Contact(); }
        private object Activate_36_LaunchPage() { return new global::Quariro.NEL.Views.Launch.LaunchPage(); }
        private object Activate_38_ProgressRing() { return new global::Microsoft.UI.Xaml.Controls.ProgressRing(); }
        private object Activate_40_AnimatedIcon() { return new global::Microsoft.UI.Xaml.Controls.AnimatedIcon(); }
        private object Activate_43_AnimatedSettingsVisualSource() { return new global::Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedSettingsVisualSource(); }
        private object Activate_45_LoginPage() { return new global::Quariro.NEL.Views.Login.LoginPage(); }
        private object Activate_46_LogPage() { return new global::Quariro.NEL.Views.Log.LogPage(); }
        private object Activate_47_ProxyPage() { return new global::Quariro.NEL.Views.Proxy.ProxyPage(); }
        private object Activate_48_NumberBox() { return new global::Microsoft.UI.Xaml.Controls.NumberBox(); }
        private object Activate_55_ServerDetailPage() { return new global::Quariro.NEL.Views.Servers.ServerDetailPage(); }
        private object Activate_56_ItemsRepeater() { return new global::Microsoft.UI.Xaml.Controls.ItemsRepeater(); }
        private object Activate_60_ItemCollectionTransitionProvider() { return new global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider(); }
        private object Activate_62_UniformGridLayout() { return new global::Microsoft.UI.Xaml.Controls.UniformGridLayout(); }
        private object Activate_63_VirtualizingLayout() { return new global::Microsoft.UI.Xaml.Controls.VirtualizingLayout(); }
        private object Activate_68_ServerGameShopPage() { return new global::Quariro.NEL.Views.Servers.ServerGameShopPage(); }
        private object Activate_69_ServerLaunchSettingsPage() { return new global::Quariro.NEL.Views.Servers.ServerLaunchSettingsPage(); }
        private object Activate_70_AnimatedFindVisualSource() { return new global::Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedFindVisualSource(); }
        private object Activate_71_ServerListPage() { return new global::Quariro.NEL.Views.Servers.ServerListPage(); }
        private object Activate_72_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Quariro.NEL.Views.Servers.ServerItem>(); }
        private object Activate_73_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Quariro.NEL.Views.Servers.ServerItem>(); }
        private object Activate_77_ServerModPage() { return new global::Quariro.NEL.Views.Servers.ServerModPage(); }
        private object Activate_78_ServerPluginSelectionPage() { return new global::Quariro.NEL.Views.Servers.ServerPluginSelectionPage(); }
        private object Activate_79_ServerRoleDetailPage() { return new global::Quariro.NEL.Views.Servers.ServerRoleDetailPage(); }
        private object Activate_80_ServerRolePage() { return new global::Quariro.NEL.Views.Servers.ServerRolePage(); }
        private object Activate_81_ServerSkinPage() { return new global::Quariro.NEL.Views.Servers.ServerSkinPage(); }
        private object Activate_82_ServersPage() { return new global::Quariro.NEL.Views.Servers.ServersPage(); }
        private object Activate_83_SettingsPage() { return new global::Quariro.NEL.Views.Settings.SettingsPage(); }
        private object Activate_84_MainWindow() { return new global::Quariro.NEL.Views.Shell.MainWindow(); }
        private object Activate_86_NavigationView() { return new global::Microsoft.UI.Xaml.Controls.NavigationView(); }
        private object Activate_99_NavigationViewTemplateSettings() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings(); }
        private object Activate_101_NavigationViewItem() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewItem(); }
        private object Activate_103_InfoBadge() { return new global::Microsoft.UI.Xaml.Controls.InfoBadge(); }
        private object Activate_104_NavigationViewItemHeader() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewItemHeader(); }
        private object Activate_105_NavigationViewItemSeparator() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewItemSeparator(); }
        private object Activate_106_ShellPage() { return new global::Quariro.NEL.Views.Shell.ShellPage(); }
        private object Activate_107_ShopPage() { return new global::Quariro.NEL.Views.Shop.ShopPage(); }
        private object Activate_108_WalletPage() { return new global::Quariro.NEL.Views.Wallet.WalletPage(); }
        private object Activate_109_TreeViewNode() { return new global::Microsoft.UI.Xaml.Controls.TreeViewNode(); }
        private void StaticInitializer_0_XamlControlsResources() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources).TypeHandle); }
        private void StaticInitializer_4_AcrylicBrush() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Media.AcrylicBrush).TypeHandle); }
        private void StaticInitializer_6_Color() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle); }
        private void StaticInitializer_7_ValueType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle); }
        private void StaticInitializer_9_Nullable() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::System.Double>).TypeHandle); }
    }
}
