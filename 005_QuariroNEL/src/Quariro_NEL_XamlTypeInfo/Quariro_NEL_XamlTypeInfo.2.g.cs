namespace Quariro.NEL.Quariro_NEL_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2604")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            global::Microsoft.UI.Xaml.Markup.IXamlType xamlType = null;
            string typeName = _typeNameTable[typeIndex];
            global::System.Type userType = _typeTable[typeIndex];
        
            switch (typeIndex)
            {
                case 0:// Microsoft.UI.Xaml.Controls.XamlControlsResources
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary"))
                {
                    Activator = Activate_0_XamlControlsResources, 
                    StaticInitializer = StaticInitializer_0_XamlControlsResources, 
                    DictionaryAdd = MapAdd_0_XamlControlsResources
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("UseCompactResources");
                    break;
                case 1:// System.Object
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 2:// CommunityToolkit.WinUI.Controls.SettingsControls.Setting
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 3:// Microsoft.UI.Xaml.Media.SystemBackdrop
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 4:// Microsoft.UI.Xaml.Media.AcrylicBrush
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Media.XamlCompositionBrushBase"))
                {
                    Activator = Activate_4_AcrylicBrush, 
                    StaticInitializer = StaticInitializer_4_AcrylicBrush
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TintColor");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TintOpacity");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TintLuminosityOpacity");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("AlwaysUseFallback");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TintTransitionDuration");
                    break;
                case 5:// Microsoft.UI.Windowing.SystemBackdropTheme
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 6:// Windows.UI.Color
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"))
                {
                    StaticInitializer = StaticInitializer_6_Color
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 7:// System.ValueType
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    StaticInitializer = StaticInitializer_7_ValueType
                };
                    break;
                case 8:// Microsoft.UI.Xaml.DependencyObject
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 9:// System.Nullable`1<Double>
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetBoxedType(GetXamlTypeByName("Double"));
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).BoxInstance = (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).BoxType<double>;
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).StaticInitializer = StaticInitializer_9_Nullable;
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 10:// System.TimeSpan
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"))
                {
                    StaticInitializer = StaticInitializer_10_TimeSpan
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 11:// Quariro.NEL.Views.AccountsPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_11_AccountsPage, 
                    StaticInitializer = StaticInitializer_11_AccountsPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 12:// Microsoft.UI.Xaml.Controls.Page
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 13:// Microsoft.UI.Xaml.Controls.Control
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 14:// Microsoft.UI.Xaml.Controls.InfoBar
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"))
                {
                    Activator = Activate_14_InfoBar, 
                    StaticInitializer = StaticInitializer_14_InfoBar
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.InfoBar.Content");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Content");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Title");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsOpen");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsClosable");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Severity");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ActionButton");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("CloseButtonCommand");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("CloseButtonCommandParameter");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("CloseButtonStyle");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ContentTemplate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IconSource");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsIconVisible");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Message");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TemplateSettings");
                    break;
                case 15:// Object
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 16:// System.Enum
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 17:// Microsoft.UI.Xaml.Controls.InfoBarSeverity
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_17_InfoBarSeverity
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Informational", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Informational);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Success", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Warning", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Error", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
                    break;
                case 18:// System.Enum
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"))
                {
                    StaticInitializer = StaticInitializer_18_Enum
                };
                    break;
                case 19:// Microsoft.UI.Xaml.Data.NullableBoolean
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 20:// System.Windows.Input.ICommand
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null/*no base xamlType*/)
                {
                    StaticInitializer = StaticInitializer_20_ICommand
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 21:// Microsoft.UI.Xaml.Input.StandardUICommand
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 22:// Microsoft.UI.Xaml.Input.StandardUICommandKind
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 23:// Microsoft.UI.Xaml.Media.Brush
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 24:// Microsoft.UI.Xaml.Controls.InfoBarTemplateSettings
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    StaticInitializer = StaticInitializer_24_InfoBarTemplateSettings
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 25:// CommunityToolkit.WinUI.Controls.SettingsControls.SettingsCard
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 26:// Quariro.NEL.Views.HomePage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_26_HomePage, 
                    StaticInitializer = StaticInitializer_26_HomePage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 27:// Quariro.NEL.Views.IrcPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_27_IrcPage, 
                    StaticInitializer = StaticInitializer_27_IrcPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 28:// Microsoft.UI.Xaml.Controls.ProgressBar
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"))
                {
                    Activator = Activate_28_ProgressBar, 
                    StaticInitializer = StaticInitializer_28_ProgressBar
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsIndeterminate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ShowError");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ShowPaused");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TemplateSettings");
                    break;
                case 29:// Microsoft.UI.Xaml.Controls.Primitives.RangeBase
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 30:// Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    StaticInitializer = StaticInitializer_30_ProgressBarTemplateSettings
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 31:// Microsoft.UI.Xaml.Controls.PersonPicture
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"))
                {
                    Activator = Activate_31_PersonPicture, 
                    StaticInitializer = StaticInitializer_31_PersonPicture
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("DisplayName");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("BadgeGlyph");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("BadgeImageSource");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("BadgeNumber");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("BadgeText");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Contact");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Initials");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsGroup");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PreferSmallImage");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ProfilePicture");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TemplateSettings");
                    break;
                case 32:// Microsoft.UI.Xaml.Controls.TreeView
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 33:// Microsoft.UI.Xaml.Controls.ContactPanel
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 34:// Microsoft.UI.Xaml.Controls.Contact
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    StaticInitializer = StaticInitializer_34_Contact
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 35:// Microsoft.UI.Xaml.Controls.PersonPictureTemplateSettings
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    StaticInitializer = StaticInitializer_35_PersonPictureTemplateSettings
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 36:// Quariro.NEL.Views.LaunchPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_36_LaunchPage, 
                    StaticInitializer = StaticInitializer_36_LaunchPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 37:// Microsoft.UI.Xaml.Thickness
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"))
                {
                    StaticInitializer = StaticInitializer_37_Thickness
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Left");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Top");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Right");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Bottom");
                    break;
                case 38:// Microsoft.UI.Xaml.Controls.ProgressRing
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"))
                {
                    Activator = Activate_38_ProgressRing, 
                    StaticInitializer = StaticInitializer_38_ProgressRing
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsActive");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsIndeterminate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Maximum");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Minimum");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TemplateSettings");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Value");
                    break;
                case 39:// Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    StaticInitializer = StaticInitializer_39_ProgressRingTemplateSettings
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 40:// Microsoft.UI.Xaml.Controls.AnimatedIcon
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.IconElement"))
                {
                    Activator = Activate_40_AnimatedIcon, 
                    StaticInitializer = StaticInitializer_40_AnimatedIcon
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.AnimatedIcon.Source");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Source");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("FallbackIconSource");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MirroredWhenRightToLeft");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("State");
                    break;
                case 41:// Microsoft.UI.Xaml.Controls.IconElement
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 42:// Microsoft.UI.Xaml.Controls.IAnimatedVisualSource2
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null/*no base xamlType*/)
                {
                    StaticInitializer = StaticInitializer_42_IAnimatedVisualSource2
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 43:// Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedSettingsVisualSource
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    Activator = Activate_43_AnimatedSettingsVisualSource, 
                    StaticInitializer = StaticInitializer_43_AnimatedSettingsVisualSource
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Markers");
                    break;
                case 44:// System.Collections.Generic.IReadOnlyDictionary`2<String, Double>
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null/*no base xamlType*/)
                {
                    StaticInitializer = StaticInitializer_44_IReadOnlyDictionary
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 45:// Quariro.NEL.Views.LoginPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_45_LoginPage, 
                    StaticInitializer = StaticInitializer_45_LoginPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 46:// Quariro.NEL.Views.LogPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_46_LogPage, 
                    StaticInitializer = StaticInitializer_46_LogPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 47:// Quariro.NEL.Views.ProxyPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_47_ProxyPage, 
                    StaticInitializer = StaticInitializer_47_ProxyPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 48:// Microsoft.UI.Xaml.Controls.NumberBox
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"))
                {
                    Activator = Activate_48_NumberBox, 
                    StaticInitializer = StaticInitializer_48_NumberBox
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PlaceholderText");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Minimum");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Maximum");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SpinButtonPlacementMode");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("AcceptsExpression");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Description");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Header");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("HeaderTemplate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsWrapEnabled");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("LargeChange");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("NumberFormatter");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PreventKeyboardDisplayOnProgrammaticFocus");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SelectionFlyout");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SelectionHighlightColor");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SmallChange");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Text");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TextReadingOrder");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ValidationMode");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Value");
                    break;
                case 49:// Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_49_NumberBoxSpinButtonPlacementMode
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Hidden", global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Hidden);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Compact", global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Compact);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Inline", global::Microsoft.UI.Xaml.Controls.NumberBoxSpinButtonPlacementMode.Inline);
                    break;
                case 50:// Windows.Globalization.NumberFormatting.INumberFormatter2
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null/*no base xamlType*/)
                {
                    StaticInitializer = StaticInitializer_50_INumberFormatter2
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 51:// Microsoft.UI.Xaml.Media.SolidColorBrush
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 52:// Microsoft.UI.Xaml.Controls.SelectionFlyout
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 53:// Microsoft.UI.Xaml.DataTemplate
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 54:// Microsoft.UI.Xaml.Controls.NumberBoxValidationMode
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_54_NumberBoxValidationMode
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("InvalidInputOverwritten", global::Microsoft.UI.Xaml.Controls.NumberBoxValidationMode.InvalidInputOverwritten);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.NumberBoxValidationMode.Disabled);
                    break;
                case 55:// Quariro.NEL.Views.Servers.ServerDetailPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_55_ServerDetailPage, 
                    StaticInitializer = StaticInitializer_55_ServerDetailPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 56:// Microsoft.UI.Xaml.Controls.ItemsRepeater
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"))
                {
                    Activator = Activate_56_ItemsRepeater, 
                    StaticInitializer = StaticInitializer_56_ItemsRepeater
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ItemTemplate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Layout");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Background");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("HorizontalCacheLength");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ItemTransitionProvider");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ItemsSource");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ItemsSourceView");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("VerticalCacheLength");
                    break;
                case 57:// Microsoft.UI.Xaml.FrameworkElement
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 58:// Microsoft.UI.Xaml.Controls.Layout
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    StaticInitializer = StaticInitializer_58_Layout
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IndexBasedLayoutOrientation");
                    break;
                case 59:// Microsoft.UI.Xaml.DependencyObject
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 60:// Microsoft.UI.Xaml.Controls.Repeater.ItemCollectionTransitionProvider
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    StaticInitializer = StaticInitializer_60_ItemCollectionTransitionProvider
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 61:// Microsoft.UI.Xaml.Controls.Repeater.ItemsSourceView
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    StaticInitializer = StaticInitializer_61_ItemsSourceView
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 62:// Microsoft.UI.Xaml.Controls.UniformGridLayout
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.VirtualizingLayout"))
                {
                    Activator = Activate_62_UniformGridLayout, 
                    StaticInitializer = StaticInitializer_62_UniformGridLayout
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MinItemWidth");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MinColumnSpacing");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MinRowSpacing");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ItemsStretch");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ItemsJustification");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MaximumRowsOrColumns");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MinItemHeight");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Orientation");
                    break;
                case 63:// Microsoft.UI.Xaml.Controls.VirtualizingLayout
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Layout"))
                {
                    Activator = Activate_63_VirtualizingLayout, 
                    StaticInitializer = StaticInitializer_63_VirtualizingLayout
                };
                    break;
                case 64:// Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_64_UniformGridLayoutItemsStretch
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch.None);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Fill", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch.Fill);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Uniform", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsStretch.Uniform);
                    break;
                case 65:// Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_65_UniformGridLayoutItemsJustification
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Start", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.Start);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Center", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.Center);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("End", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.End);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("SpaceAround", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.SpaceAround);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("SpaceBetween", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.SpaceBetween);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("SpaceEvenly", global::Microsoft.UI.Xaml.Controls.UniformGridLayoutItemsJustification.SpaceEvenly);
                    break;
                case 66:// Microsoft.UI.Xaml.Controls.Orientation
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 67:// Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_67_IndexBasedLayoutOrientation
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.None);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("TopToBottom", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.TopToBottom);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("LeftToRight", global::Microsoft.UI.Xaml.Controls.IndexBasedLayoutOrientation.LeftToRight);
                    break;
                case 68:// Quariro.NEL.Views.ServerGameShopPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_68_ServerGameShopPage, 
                    StaticInitializer = StaticInitializer_68_ServerGameShopPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 69:// Quariro.NEL.Views.ServerLaunchSettingsPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_69_ServerLaunchSettingsPage, 
                    StaticInitializer = StaticInitializer_69_ServerLaunchSettingsPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 70:// Microsoft.UI.Xaml.Controls.AnimatedVisuals.AnimatedFindVisualSource
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    Activator = Activate_70_AnimatedFindVisualSource, 
                    StaticInitializer = StaticInitializer_70_AnimatedFindVisualSource
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Markers");
                    break;
                case 71:// Quariro.NEL.Views.Servers.ServerListPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_71_ServerListPage, 
                    StaticInitializer = StaticInitializer_71_ServerListPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Servers");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 72:// System.Collections.ObjectModel.ObservableCollection`1<Quariro.NEL.Views.Servers.ServerItem>
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Quariro.NEL.Views.Servers.ServerItem>"))
                {
                    StaticInitializer = StaticInitializer_72_ObservableCollection, 
                    CollectionAdd = VectorAdd_72_ObservableCollection
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 73:// System.Collections.ObjectModel.Collection`1<Quariro.NEL.Views.Servers.ServerItem>
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    Activator = Activate_73_Collection, 
                    StaticInitializer = StaticInitializer_73_Collection, 
                    CollectionAdd = VectorAdd_73_Collection
                };
                    break;
                case 74:// Quariro.NEL.Views.Servers.ServerItem
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"))
                {
                    StaticInitializer = StaticInitializer_74_ServerItem
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Name");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Address");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PlayerCount");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Description");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("GameVersion");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsFavorite");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("GameId");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("GameType");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ImageUrl");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PlayerCountText");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("VersionVisibility");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ImageVisibility");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ServerImage");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 75:// Microsoft.UI.Xaml.Media.ImageSource
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 76:// Microsoft.UI.Xaml.Controls.ItemsControl
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 77:// Quariro.NEL.Views.Servers.ServerModPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_77_ServerModPage, 
                    StaticInitializer = StaticInitializer_77_ServerModPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 78:// Quariro.NEL.Views.Servers.ServerPluginSelectionPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_78_ServerPluginSelectionPage, 
                    StaticInitializer = StaticInitializer_78_ServerPluginSelectionPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 79:// Quariro.NEL.Views.Servers.ServerRoleDetailPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_79_ServerRoleDetailPage, 
                    StaticInitializer = StaticInitializer_79_ServerRoleDetailPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 80:// Quariro.NEL.Views.Servers.ServerRolePage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_80_ServerRolePage, 
                    StaticInitializer = StaticInitializer_80_ServerRolePage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 81:// Quariro.NEL.Views.Servers.ServerSkinPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_81_ServerSkinPage, 
                    StaticInitializer = StaticInitializer_81_ServerSkinPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 82:// Quariro.NEL.Views.Servers.ServersPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_82_ServersPage, 
                    StaticInitializer = StaticInitializer_82_ServersPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 83:// Quariro.NEL.Views.SettingsPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_83_SettingsPage, 
                    StaticInitializer = StaticInitializer_83_SettingsPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 84:// Quariro.NEL.MainWindow
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"))
                {
                    Activator = Activate_84_MainWindow, 
                    StaticInitializer = StaticInitializer_84_MainWindow
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 85:// Microsoft.UI.Xaml.Controls.ContentControl
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 86:// Microsoft.UI.Xaml.Controls.NavigationView
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"))
                {
                    Activator = Activate_86_NavigationView, 
                    StaticInitializer = StaticInitializer_86_NavigationView
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsBackButtonVisible");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsSettingsVisible");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PaneDisplayMode");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("OpenPaneLength");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsPaneToggleButtonVisible");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItems");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("FooterMenuItems");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("AlwaysShowHeader");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("AutoSuggestBox");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("CompactModeThresholdWidth");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("CompactPaneLength");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ContentOverlay");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("DisplayMode");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ExpandedModeThresholdWidth");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("FooterMenuItemsSource");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Header");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("HeaderTemplate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsBackEnabled");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsPaneOpen");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsPaneVisible");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsTitleBarAutoPaddingEnabled");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItemContainerStyle");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItemContainerStyleSelector");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItemTemplate");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItemTemplateSelector");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItemsSource");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("OverflowLabelMode");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PaneCustomContent");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PaneFooter");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PaneHeader");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PaneTitle");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("PaneToggleButtonStyle");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SelectedItem");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SelectionFollowsFocus");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SettingsItem");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("ShoulderNavigationEnabled");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TemplateSettings");
                    break;
                case 87:// Microsoft.UI.Xaml.Controls.IconSource
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 88:// Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_88_NavigationViewBackButtonVisible
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Collapsed", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Collapsed);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Visible);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Auto);
                    break;
                case 89:// Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_89_NavigationViewPaneDisplayMode
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Auto);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Left", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Left);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Top);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("LeftCompact", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftCompact);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("LeftMinimal", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftMinimal);
                    break;
                case 90:// System.Collections.Generic.IList`1<Object>
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null/*no base xamlType*/)
                {
                    StaticInitializer = StaticInitializer_90_IList, 
                    CollectionAdd = VectorAdd_90_IList
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 91:// Microsoft.UI.Xaml.Data.Binding
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 92:// Microsoft.UI.Xaml.Input.XYFocusNavigationStrategy
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 93:// Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_93_NavigationViewDisplayMode
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Minimal", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Minimal);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Compact", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Compact);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Expanded", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Expanded);
                    break;
                case 94:// Int32
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 95:// Double
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlSystemBaseType(typeName, userType);
                    break;
                case 96:// Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_96_NavigationViewOverflowLabelMode
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("MoreLabel", global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.MoreLabel);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("NoLabel", global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.NoLabel);
                    break;
                case 97:// Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_97_NavigationViewSelectionFollowsFocus
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Disabled);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Enabled);
                    break;
                case 98:// Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"))
                {
                    StaticInitializer = StaticInitializer_98_NavigationViewShoulderNavigationEnabled
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("WhenSelectionFollowsFocus", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.WhenSelectionFollowsFocus);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Always);
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddEnumValue("Never", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Never);
                    break;
                case 99:// Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    StaticInitializer = StaticInitializer_99_NavigationViewTemplateSettings
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 100:// Microsoft.UI.Xaml.CornerRadius
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"))
                {
                    StaticInitializer = StaticInitializer_100_CornerRadius
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TopLeft");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("TopRight");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("BottomRight");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("BottomLeft");
                    break;
                case 101:// Microsoft.UI.Xaml.Controls.NavigationViewItem
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase"))
                {
                    Activator = Activate_101_NavigationViewItem, 
                    StaticInitializer = StaticInitializer_101_NavigationViewItem
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Icon");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("SelectsOnInvoked");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("CompactPaneLength");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("HasUnrealizedChildren");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("InfoBadge");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsChildSelected");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsExpanded");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItems");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("MenuItemsSource");
                    break;
                case 102:// Microsoft.UI.Xaml.Controls.NavigationViewItemBase
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"))
                {
                    StaticInitializer = StaticInitializer_102_NavigationViewItemBase
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsSelected");
                    break;
                case 103:// Microsoft.UI.Xaml.Controls.InfoBadge
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"))
                {
                    StaticInitializer = StaticInitializer_103_InfoBadge
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
                case 104:// Microsoft.UI.Xaml.Controls.NavigationViewItemHeader
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase"))
                {
                    Activator = Activate_104_NavigationViewItemHeader, 
                    StaticInitializer = StaticInitializer_104_NavigationViewItemHeader
                };
                    break;
                case 105:// Microsoft.UI.Xaml.Controls.NavigationViewItemSeparator
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase"))
                {
                    Activator = Activate_105_NavigationViewItemSeparator, 
                    StaticInitializer = StaticInitializer_105_NavigationViewItemSeparator
                };
                    break;
                case 106:// Quariro.NEL.Views.ShellPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_106_ShellPage, 
                    StaticInitializer = StaticInitializer_106_ShellPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 107:// Quariro.NEL.Views.ShopPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_107_ShopPage, 
                    StaticInitializer = StaticInitializer_107_ShopPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 108:// Quariro.NEL.Views.WalletPage
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"))
                {
                    Activator = Activate_108_WalletPage, 
                    StaticInitializer = StaticInitializer_108_WalletPage
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsLocalType();
                    break;
                case 109:// Microsoft.UI.Xaml.Controls.TreeViewNode
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"))
                {
                    Activator = Activate_109_TreeViewNode, 
                    StaticInitializer = StaticInitializer_109_TreeViewNode
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Children");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Content");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Depth");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("HasChildren");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("HasUnrealizedChildren");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("IsExpanded");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).AddMemberName("Parent");
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsBindable();
                    break;
                case 110:// System.Collections.Generic.IList`1<Microsoft.UI.Xaml.Controls.TreeViewNode>
                xamlType = new global::Microsoft.UI.Xaml.Markup.XamlUserType(this, typeName, userType, null/*no base xamlType*/)
                {
                    StaticInitializer = StaticInitializer_110_IList, 
                    CollectionAdd = VectorAdd_110_IList
                };
                    (xamlType as global::Microsoft.UI.Xaml.Markup.XamlUserType).SetIsReturnTypeStub();
                    break;
            }

            return xamlType;
        }
    }
}
