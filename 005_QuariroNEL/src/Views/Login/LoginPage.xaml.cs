/*
 * Runs the sign-in page: on load it restores theme and backdrop choices, fills in the last
 * username, may start automatic re-login, and shows a custom, cached or freshly downloaded
 * background. Manual login, auto-login, registration and verification-code sending all run as
 * async handlers on the UI thread, and each shows its progress through the shared loading overlay
 * or dialogs. Every animation goes through the Composition helpers, which depend on the compositor
 * taken in the constructor. Instance flags link the handlers: one blocks tab clicks during a panel
 * switch, one blocks combo handlers during startup, and the rest track login cancel and code
 * cooldown. A successful login, or skipping it, unlocks the window size and navigates to the
 * shell.
 */
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Hosting;
using Quariro.NEL.Contracts;
using Quariro.NEL.Services;
using Quariro.Helios.Client;
using Quariro.Ankh.Response;
using Microsoft.UI.Xaml.Media;
using Quariro.NEL.Views.Log;
using System;
using System.Numerics;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

using Quariro.Ankh.Client;
using Quariro.Ankh.Config;

namespace Quariro.NEL.Views.Login;

public sealed partial class LoginPage : Page
{
    /// <summary>
    /// Base address of the random background service; each request adds a millisecond timestamp
    /// query so that every call uses a distinct URL.
    /// </summary>
    private const string RandomBgApi = "https://www.loliapi.com/acg/pc/";
    /// <summary>
    /// A download is saved under this name in the local directory and overwritten by the next
    /// successful download, so the last fetched image can be shown at once on the next load.
    /// </summary>
    private const string RandomBgCacheFileName = "LoginBackground_RandomCache.jpg";
    /// <summary>
    /// True while SwitchPanelAnimated runs; both tab handlers return early while it is set, so one
    /// switch cannot overlap another.
    /// </summary>
    private bool _isAnimating;
    /// <summary>
    /// Stays false until Page_Loaded has set both combo boxes' initial indexes, so the
    /// SelectionChanged events raised by those assignments do not save settings or re-apply theme
    /// and backdrop.
    /// </summary>
    private bool _settingsInitialized;
    /// <summary>
    /// Set by the overlay's cancel link and read by LoginBtn_Click only after the login request has
    /// finished; when set, that result is dropped and the overlay hidden.
    /// </summary>
    private bool _loginCancelled;
    /// <summary>
    /// Seconds left before another code may be sent; any value above zero makes SendCode_Click
    /// return at once.
    /// </summary>
    private int _codeCooldown;
    /// <summary>
    /// Covers the whole send-and-countdown span, so a second click during the request itself is
    /// also ignored.
    /// </summary>
    private bool _isSendingCode;
    /// <summary>
    /// Assigned in the constructor and shared by SmoothEase and every Animate helper; those helpers
    /// would fail if called before it is set.
    /// </summary>
    private Compositor _compositor = null!;

    /// <summary>
    /// A fixed name, so each picked background overwrites the previous custom file, and the reset
    /// handler deletes this one path.
    /// </summary>
    private const string CustomBgFileName = "LoginBackground_Custom.png";

    // 静态复用 HttpClient, 避免 socket 耗尽
    private static readonly System.Net.Http.HttpClient _httpClient = new System.Net.Http.HttpClient
    {
        Timeout = TimeSpan.FromSeconds(3)
    };

    // 切换注册/登录模式: true=登录, false=注册
    private bool _isLoginTab = true;

    /// <summary>
    /// The compositor must be read from the page's own visual after InitializeComponent, because
    /// all later animations create their keyframes and easing from it.
    /// </summary>
    public LoginPage()
    {
        this.InitializeComponent();
        _compositor = ElementCompositionPreview.GetElementVisual(this).Compositor;
    }

    // ==================== 页面加载 ====================

    private async void Page_Loaded(object sender, RoutedEventArgs e)
    {
        // 显式启用 Translation 动画
        EnableTranslation(TabIndicator);
        // Opacity and scale need no opt-in, but the Translation property animated below only takes
        // effect on elements enabled here.
        EnableTranslation(LoginPanel);
        EnableTranslation(RegisterPanel);
        EnableTranslation(LoadingOverlay);
        EnableTranslation(SuccessIcon);

        // 登录页面时锁定窗口大小
        var mainWindow = App.MainWindow;
        // The lock holds for as long as this page is shown; NavigateToShell releases it before
        // leaving.
        mainWindow?.SetLoginWindowSizeLock(true);

        // 加载主题和背景
        var settings = App.Services.GetRequiredService<IAppSettingsService>();
        // Default is never assigned, so the page keeps inheriting the window's theme when the
        // saved choice is to follow the system.
        if (settings.CurrentTheme != ElementTheme.Default)
            RequestedTheme = settings.CurrentTheme;
        // The indexes follow the item order in the XAML: Default 0, Light 1, Dark 2.
        ThemeComboBox.SelectedIndex = settings.CurrentTheme switch
        {
            ElementTheme.Light => 1,
            ElementTheme.Dark => 2,
            _ => 0,
        };
        // Any unknown or missing backdrop name selects index 0, Mica.
        BackdropComboBox.SelectedIndex = settings.BackdropType switch
        {
            "MicaAlt" => 1,
            "Acrylic" => 2,
            _ => 0
        };
        // Set only after both SelectedIndex assignments, so the events they raised returned early.
        _settingsInitialized = true;

        // 加载保存的用户名和背景
        CheckAuthStatusAsync();
        // A custom background takes priority; without one, the cached random image is shown at
        // once while a new one downloads without being awaited, and that download later
        // cross-fades over it.
        if (!LoadCustomBackground())
        {
            LoadCachedRandomBackground();
            _ = LoadRandomBackgroundAsync();
        }

        // 初始化指示器位置
        TabIndicator.Width = TabLoginBtn.ActualWidth > 0 ? TabLoginBtn.ActualWidth : 30;
        // A translation of zero places the left-aligned indicator under the login tab, the first
        // button in the horizontal panel; the width above falls back to 30 when the tab has not
        // been measured yet.
        ElementCompositionPreview.GetElementVisual(TabIndicator).Properties.InsertVector3("Translation", Vector3.Zero);
    }

    /// <summary>
    /// Always restores the last username, but starts re-login only when the auto-login flag is on
    /// and a username exists.
    /// </summary>
    private async Task CheckAuthStatusAsync()
    {
        var cache = AuthManager.AnkhCache;

        // 恢复用户名
        if (!string.IsNullOrEmpty(cache.LastUsername))
        {
            UsernameBox.Text = cache.LastUsername;
        }

        // 自动登录逻辑
        if (cache.AutoLogin && !string.IsNullOrEmpty(cache.LastUsername))
        {
            RememberMeCheck.IsChecked = true;
            // The checkbox is ticked first so that it shows the saved choice even if re-login
            // fails.
            await TryAutoLoginAsync(cache.LastUsername);
        }
    }

    /// <summary>
    /// Shares the overlay and success animation with manual login, but hides the cancel link,
    /// because this path never reads the cancel flag. Any failure turns auto-login off, so the next
    /// start does not try again.
    /// </summary>
    private async Task TryAutoLoginAsync(string username)
    {
        // 显示加载遮罩
        LoadingOverlay.Visibility = Visibility.Visible;
        LoadingText.Text = "正在自动登录...";
        LoadingRing.IsActive = true;
        LoadingRing.Visibility = Visibility.Visible;
        SuccessIcon.Visibility = Visibility.Collapsed;
        LoadingCancelBtn.Visibility = Visibility.Collapsed;

        var loadingVisual = ElementCompositionPreview.GetElementVisual(LoadingOverlay);
        // The opacity is reset to zero before the fade, so the overlay always fades in from
        // transparent, even if an earlier fade left it opaque.
        loadingVisual.Opacity = 0f;
        AnimateOpacity(LoadingOverlay, 1f, 150);

        try
        {
            LogPage.Info($"正在自动登录: {username}...");

            // The request runs on a pool thread. Success needs both a non-null response and the
            // client to report that it is logged in.
            var response = await Task.Run(() => QuariroClient.Auth.ReloginAccountAsync(username));

            if (response != null && QuariroClient.IsLogin())
            {
                LogPage.Info("自动登录成功");
                LogPage.Cloud("正在初始化云服务...");
                CloudServiceManager.TriggerInitialize();

                // 成功动画
                LoadingRing.IsActive = false;
                LoadingRing.Visibility = Visibility.Collapsed;

                var successVisual = ElementCompositionPreview.GetElementVisual(SuccessIcon);
                successVisual.Opacity = 0f;
                successVisual.Scale = new Vector3(0.5f, 0.5f, 1f);
                // 18,18 is the centre of the 36x36 icon, so the scale from 0.5 to 1 grows outward
                // from the middle instead of from the top-left corner.
                successVisual.CenterPoint = new Vector3(18, 18, 0);
                SuccessIcon.Visibility = Visibility.Visible;

                AnimateOpacity(SuccessIcon, 1f, 200);
                AnimateScale(SuccessIcon, 1f, 250);
                LoadingText.Text = "登录成功";

                // The 600 ms pause outlasts the 250 ms pop-in, so the tick stays visible for a
                // moment before the page fades.
                await Task.Delay(600);

                // 页面过渡动画
                AnimateOpacity(this, 0f, 300);
                AnimateScale(this, 1.03f, 300);
                // 320 ms is just longer than the 300 ms fade, so the page is fully transparent
                // before navigation.
                await Task.Delay(320);

                NavigateToShell();
            }
            else
            {
                LogPage.Warn("自动登录失败，Token 已过期");
                // Clearing the flag in the shared cache stops later starts from retrying with the
                // same username.
                AuthManager.AnkhCache.AutoLogin = false;
                await HideLoadingOverlay();
            }
        }
        catch (Exception ex)
        {
            LogPage.Warn($"自动登录失败: {ex.Message}");
            AuthManager.AnkhCache.AutoLogin = false;
            await HideLoadingOverlay();
        }
    }

    /// <summary>
    /// 显式启用 Translation 动画
    /// </summary>
    private static void EnableTranslation(UIElement element)
    {
        ElementCompositionPreview.SetIsTranslationEnabled(element, true);
    }

    /// <summary>
    /// A cubic Bezier with control points (0.4, 0) and (0.2, 1): a slow start, a fast middle and a
    /// long easing-out. Each call builds a new function object.
    /// </summary>
    private CompositionEasingFunction SmoothEase()
    {
        return _compositor.CreateCubicBezierEasingFunction(
            new Vector2(0.4f, 0f), new Vector2(0.2f, 1f));
    }

    /// <summary>
    /// The only keyframe is at progress 1, so the animation runs from the property's current value
    /// to the target, and starting a new animation on the same property replaces any that is still
    /// running.
    /// </summary>
    private void AnimateOpacity(UIElement element, float to, int ms)
    {
        var visual = ElementCompositionPreview.GetElementVisual(element);
        var anim = _compositor.CreateScalarKeyFrameAnimation();
        anim.InsertKeyFrame(1f, to, SmoothEase());
        anim.Duration = TimeSpan.FromMilliseconds(ms);
        visual.StartAnimation("Opacity", anim);
    }

    private void AnimateTranslateX(UIElement element, float to, int ms)
    {
        var visual = ElementCompositionPreview.GetElementVisual(element);
        var anim = _compositor.CreateScalarKeyFrameAnimation();
        anim.InsertKeyFrame(1f, to, SmoothEase());
        anim.Duration = TimeSpan.FromMilliseconds(ms);
        // Targets the Translation property, which works only because EnableTranslation was called
        // for this element in Page_Loaded.
        visual.StartAnimation("Translation.X", anim);
    }

    private void AnimateTranslateY(UIElement element, float to, int ms)
    {
        var visual = ElementCompositionPreview.GetElementVisual(element);
        var anim = _compositor.CreateScalarKeyFrameAnimation();
        anim.InsertKeyFrame(1f, to, SmoothEase());
        anim.Duration = TimeSpan.FromMilliseconds(ms);
        visual.StartAnimation("Translation.Y", anim);
    }

    /// <summary>
    /// Z is held at 1; the scale is applied around the visual's CenterPoint, which callers set
    /// beforehand where they want a centred pop.
    /// </summary>
    private void AnimateScale(UIElement element, float to, int ms)
    {
        var visual = ElementCompositionPreview.GetElementVisual(element);
        var anim = _compositor.CreateVector3KeyFrameAnimation();
        anim.InsertKeyFrame(1f, new Vector3(to, to, 1f), SmoothEase());
        anim.Duration = TimeSpan.FromMilliseconds(ms);
        visual.StartAnimation("Scale", anim);
    }

    /// <summary>
    /// 更新 TabHeader 文字样式 - 选中加粗，未选中是常规
    /// </summary>
    private void UpdateTabStyle(bool loginActive)
    {
        // The brushes are read from the application resource dictionary at each call, so both tab
        // labels are always swapped together.
        TabLoginText.FontWeight = loginActive ? Microsoft.UI.Text.FontWeights.SemiBold : Microsoft.UI.Text.FontWeights.Normal;
        TabRegisterText.FontWeight = loginActive ? Microsoft.UI.Text.FontWeights.Normal : Microsoft.UI.Text.FontWeights.SemiBold;
        TabLoginText.Foreground = (Brush)Application.Current.Resources[loginActive ? "LoginTextPrimary" : "LoginTextSecondary"];
        TabRegisterText.Foreground = (Brush)Application.Current.Resources[loginActive ? "LoginTextSecondary" : "LoginTextPrimary"];
    }

    /// <summary>
    /// 移动下划线指示器到目标 TabButton 正下方
    /// </summary>
    private void MoveIndicatorTo(FrameworkElement target)
    {
        // An unloaded or unmeasured target is skipped, leaving the indicator where it was.
        if (!target.IsLoaded || target.ActualWidth <= 0) return;

        var tabContainer = TabIndicator.Parent as UIElement;
        if (tabContainer == null) return;

        // The target's origin is mapped into the grid that holds the indicator. Because the
        // indicator is left-aligned, that X value becomes its translation: a register tab at X=48
        // moves it from 0 to 48 over 200 ms, and it takes that tab's width.
        var transform = target.TransformToVisual(tabContainer);
        var pos = transform.TransformPoint(new Windows.Foundation.Point(0, 0));

        TabIndicator.Width = target.ActualWidth;
        AnimateTranslateX(TabIndicator, (float)pos.X, 200);
    }

    // ==================== Tab 切换 ====================

    private async void TabLogin_Click(object sender, RoutedEventArgs e)
    {
        // Ignores clicks on the tab that is already active and clicks made while a switch
        // animation is running.
        if (_isLoginTab || _isAnimating) return;
        _isLoginTab = true;
        UpdateTabStyle(true);
        AuthTitle.Text = "Quariro.Helios";
        AuthSubtitle.Text = "登录您的账户以继续";
        MoveIndicatorTo(TabLoginBtn);
        await SwitchPanelAnimated(true);
    }

    private async void TabRegister_Click(object sender, RoutedEventArgs e)
    {
        if (!_isLoginTab || _isAnimating) return;
        _isLoginTab = false;
        UpdateTabStyle(false);
        AuthTitle.Text = "Quariro.Helios";
        AuthSubtitle.Text = "填写信息完成注册";
        MoveIndicatorTo(TabRegisterBtn);
        await SwitchPanelAnimated(false);
    }

    /// <summary>
    /// The outgoing panel fades over 100 ms. The panels swap visibility after 110 ms, the incoming
    /// one rises 6 px while fading in over 160 ms, and the lock clears after 180 ms, about 290 ms
    /// in all.
    /// </summary>
    private async Task SwitchPanelAnimated(bool showLogin)
    {
        _isAnimating = true;

        // 淡出
        var outPanel = showLogin ? RegisterPanel : LoginPanel;
        var inPanel = showLogin ? LoginPanel : RegisterPanel;

        AnimateOpacity(outPanel, 0f, 100);
        // Waiting slightly longer than the fade means the panel is collapsed only once it is
        // invisible.
        await Task.Delay(110);

        // 切换显示
        outPanel.Visibility = Visibility.Collapsed;
        inPanel.Visibility = Visibility.Visible;

        // 淡入 + 上移
        var inVisual = ElementCompositionPreview.GetElementVisual(inPanel);
        inVisual.Opacity = 0f;
        // The incoming panel starts 6 px lower, so animating Translation.Y back to zero makes it
        // rise into place.
        inVisual.Properties.InsertVector3("Translation", new Vector3(0, 6, 0));

        AnimateOpacity(inPanel, 1f, 160);
        AnimateTranslateY(inPanel, 0f, 160);

        await Task.Delay(180);
        _isAnimating = false;
    }

    // ==================== 登录 ====================

    private static Microsoft.UI.Xaml.Media.SolidColorBrush MakeBrush(byte alpha, byte rgb = 255)
    {
        // All three colour channels share one value, giving a grey (white by default) whose
        // transparency comes from alpha.
        return new Microsoft.UI.Xaml.Media.SolidColorBrush(Windows.UI.Color.FromArgb(alpha, rgb, rgb, rgb));
    }

    private async void LoginBtn_Click(object sender, RoutedEventArgs e)
    {
        // The button is disabled for the whole attempt, so this also stops a second login while
        // one is running.
        if (!LoginBtn.IsEnabled) return;

        // The username is trimmed but the password is used exactly as typed.
        var username = UsernameBox.Text.Trim();
        var password = PasswordBox.Password;

        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
        {
            await ShowDialog("提示", "请输入用户名和密码");
            return;
        }

        LoginBtn.IsEnabled = false;
        _loginCancelled = false;

        // 显示加载遮罩
        LoadingOverlay.Visibility = Visibility.Visible;
        LoadingText.Text = "正在登录...";
        LoadingRing.IsActive = true;
        LoadingRing.Visibility = Visibility.Visible;
        SuccessIcon.Visibility = Visibility.Collapsed;
        LoadingCancelBtn.Visibility = Visibility.Visible;

        // 遮罩淡入
        var loadingVisual = ElementCompositionPreview.GetElementVisual(LoadingOverlay);
        loadingVisual.Opacity = 0f;
        AnimateOpacity(LoadingOverlay, 1f, 150);

        try
        {
            LoadingText.Text = "正在登录...";

            // 等待首帧渲染完成
            await Task.Delay(50);

            LogPage.Info("正在登录 Quariro 账号...");

            // 在后台线程发起登录请求
            var loginTask = Task.Run(() => QuariroClient.Auth.LoginAsync(username, password));

            // 增加超时机制（30秒）
            var timeoutTask = Task.Delay(TimeSpan.FromSeconds(30));
            // The login races a 30-second delay. On timeout the method returns without awaiting
            // the login task, so the user can try again at once.
            var completedTask = await Task.WhenAny(loginTask, timeoutTask);

            if (completedTask == timeoutTask)
            {
                LogPage.Error("登录超时");
                await HideLoadingOverlay();
                LoginBtn.IsEnabled = true;
                await ShowDialog("登录超时", "验证服务器响应超时，请检查网络连接后重试");
                return;
            }

            // The task has already finished, so this gives its result at once, or rethrows its
            // exception into the catch below.
            var response = await loginTask;

            // The flag is read only here, after the request has finished, so a cancel hides the
            // overlay and drops the result instead of stopping the request.
            if (_loginCancelled)
            {
                await HideLoadingOverlay();
                LoginBtn.IsEnabled = true;
                return;
            }

            if (response == null || !QuariroClient.IsLogin())
            {
                LogPage.Error("登录失败: 用户名或密码错误");
                await HideLoadingOverlay();
                LoginBtn.IsEnabled = true;
                await ShowDialog("登录失败", "用户名或密码错误");
                return;
            }

            LogPage.Info("登录成功");
            // Auto-login is recorded only after a successful login; a checkbox value of null
            // counts as off.
            AuthManager.AnkhCache.AutoLogin = RememberMeCheck.IsChecked ?? false;

            // 触发云服务初始化
            LogPage.Cloud("正在初始化云服务...");
            CloudServiceManager.TriggerInitialize();

            // 成功动画：图标从小放大弹出
            LoadingRing.IsActive = false;
            LoadingRing.Visibility = Visibility.Collapsed;

            var successVisual = ElementCompositionPreview.GetElementVisual(SuccessIcon);
            successVisual.Opacity = 0f;
            successVisual.Scale = new Vector3(0.5f, 0.5f, 1f);
            successVisual.CenterPoint = new Vector3(18, 18, 0f);
            SuccessIcon.Visibility = Visibility.Visible;

            AnimateOpacity(SuccessIcon, 1f, 200);
            AnimateScale(SuccessIcon, 1f, 250);
            LoadingText.Text = "登录成功";
            LoadingCancelBtn.Visibility = Visibility.Collapsed;

            await Task.Delay(600);

            // 页面切换过渡动画：缩放 + 淡出
            AnimateOpacity(this, 0f, 300);
            AnimateScale(this, 1.03f, 300);
            await Task.Delay(320);

            // 跳转 Shell
            NavigateToShell();
        }
        catch (Exception ex)
        {
            // Every failure re-enables the button and hides the overlay before showing a message.
            // The inner exception's message is preferred because the client may wrap the real
            // cause.
            await HideLoadingOverlay();
            LoginBtn.IsEnabled = true;

            // 优先使用内部异常的错误信息
            string errorMsg = ex.InnerException?.Message ?? ex.Message;

            // 检测网络连接错误，给出更友好的提示
            if (ex is System.Net.Sockets.SocketException
                || ex is System.TimeoutException
                || ex.InnerException is System.Net.Sockets.SocketException
                || ex.InnerException is System.TimeoutException
                || errorMsg.Contains("连接尝试失败")
                || errorMsg.Contains("timed out", StringComparison.OrdinalIgnoreCase))
            {
                // A socket or timeout exception, either top-level or one level inside, or a
                // message that matches either connection phrase, is replaced by one network hint.
                // For example, a wrapped SocketException whose message mentions a failed
                // connection shows that hint.
                errorMsg = "无法连接到验证服务器，请检查网络连接后重试";
            }
            // 检测 API 响应解析错误
            else if (errorMsg.Contains("Api ") && errorMsg.Contains("异常"))
            {
                // A message that contains both "Api " and the word for error is treated as a bad
                // server response.
                errorMsg = "验证服务器响应异常，请稍后重试";
            }

            // The log keeps the original exception message, while the dialog shows the mapped
            // text.
            LogPage.Error($"登录异常: {ex.Message}");
            await ShowDialog("登录失败", errorMsg);
        }
    }

    // ==================== 注册 ====================

    private async void RegisterBtn_Click(object sender, RoutedEventArgs e)
    {
        // Only the username and password are required, and the confirmation must match the
        // password exactly. The email and code are passed on as typed, and may be empty.
        var username = RegUsername.Text.Trim();
        var email = RegEmail.Text.Trim();
        var password = RegPassword.Password;
        var confirm = RegConfirm.Password;
        var code = RegCode.Text.Trim();

        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
        {
            await ShowDialog("提示", "请填写必要信息");
            return;
        }

        if (password != confirm)
        {
            await ShowDialog("提示", "两次密码不一致");
            return;
        }

        try
        {
            // On success the user gets a dialog only; the page stays on the register panel.
            await QuariroClient.Auth.RegisterAsync(username, password, email, code);
            await ShowDialog("注册成功", "请使用新账号登录");
        }
        catch (Exception ex)
        {
            await ShowDialog("注册失败", ex.Message);
        }
    }

    // ==================== 加载遮罩 ====================

    private void LoadingCancel_Click(object sender, RoutedEventArgs e)
    {
        // Only sets the flag; LoginBtn_Click checks it once the request has returned.
        _loginCancelled = true;
    }

    /// <summary>
    /// The overlay fades over 120 ms and is collapsed after 150 ms. The ring becomes visible again
    /// but inactive and the tick is hidden, so the next show starts from the spinner.
    /// </summary>
    private async Task HideLoadingOverlay()
    {
        AnimateOpacity(LoadingOverlay, 0f, 120);
        await Task.Delay(150);
        LoadingOverlay.Visibility = Visibility.Collapsed;
        LoadingRing.IsActive = false;
        LoadingRing.Visibility = Visibility.Visible;
        SuccessIcon.Visibility = Visibility.Collapsed;
    }

    private void SkipLogin_Click(object sender, RoutedEventArgs e)
    {
        // Navigates without any login; NavigateToShell also releases the window size lock.
        NavigateToShell();
    }

    // ==================== 发送验证码 ====================

    private async void SendCode_Click(object sender, RoutedEventArgs e)
    {
        if (_codeCooldown > 0 || _isSendingCode) return;

        var email = RegEmail.Text.Trim();
        var username = RegUsername.Text.Trim();
        var invite = RegInvite.Text.Trim();

        if (string.IsNullOrEmpty(email))
        {
            await ShowDialog("提示", "请先填写邮箱");
            return;
        }
        if (string.IsNullOrEmpty(username))
        {
            await ShowDialog("提示", "请先填写用户名");
            return;
        }
        if (string.IsNullOrEmpty(invite))
        {
            await ShowDialog("提示", "请先填写邀请码");
            return;
        }
        if (!email.Contains('@') || !email.Contains('.'))
        {
            await ShowDialog("提示", "邮箱格式不正确");
            return;
        }

        // The button is disabled before the request and stays disabled through the whole
        // countdown.
        _isSendingCode = true;
        SendCodeBtn.IsEnabled = false;
        SendCodeText.Text = "发送中...";

        try
        {
            await QuariroClient.Auth.SendRegisterVerifyCodeAsync(username, email, invite);
            await ShowDialog("提示", "验证码已发送，请查收邮箱");
        }
        catch (Exception ex)
        {
            // On failure the button and its text are restored at once and no cooldown starts. An
            // empty or blank exception message is replaced by a generic one.
            SendCodeBtn.IsEnabled = true;
            SendCodeText.Text = "发送验证码";
            var errorMessage = ex.Message;
            if (string.IsNullOrWhiteSpace(errorMessage)) errorMessage = "验证码发送失败，请稍后重试";
            await ShowDialog("发送失败", errorMessage);
            _isSendingCode = false;
            return;
        }

        // 倒计时
        _codeCooldown = 60;
        while (_codeCooldown > 0)
        {
            SendCodeText.Text = $"{_codeCooldown}s";
            await Task.Delay(1000);
            _codeCooldown--;
        }

        // The flag is cleared only here, after the countdown, which is why both guards block
        // clicks until this point.
        SendCodeText.Text = "发送验证码";
        SendCodeBtn.IsEnabled = true;
        _isSendingCode = false;
    }

    /// <summary>
    /// One fixed path inside the app's local directory, used when saving, loading and deleting.
    /// </summary>
    private static string GetBgFilePath() => System.IO.Path.Combine(AppSettingsService.GetLocalDir(), CustomBgFileName);

    /// <summary>
    /// The setting only acts as an on/off switch: the image is loaded from the fixed file path, not
    /// from the stored value. Any load error returns false, so the random background is used
    /// instead.
    /// </summary>
    private bool LoadCustomBackground()
    {
        var settings = App.Services.GetRequiredService<IAppSettingsService>();
        if (string.IsNullOrEmpty(settings.LoginBackgroundPath)) return false;
        var path = GetBgFilePath();
        if (!System.IO.File.Exists(path)) return false;
        try
        {
            BgImage.Source = LoadBitmapFromPath(path);
            return true;
        }
        catch { return false; }
    }

    private static Microsoft.UI.Xaml.Media.Imaging.BitmapImage LoadBitmapFromPath(string path)
    {
        // A query of the file's last-write ticks is added to the path, so a file overwritten at
        // the same path gets a new URI and the image is read again.
        return new Microsoft.UI.Xaml.Media.Imaging.BitmapImage { UriSource = new Uri(path + "?t=" + System.IO.File.GetLastWriteTimeUtc(path).Ticks) };
    }

    private static string GetRandomBgCachePath() => System.IO.Path.Combine(AppSettingsService.GetLocalDir(), RandomBgCacheFileName);

    /// <summary>
    /// Returns false when no download has been cached yet; Page_Loaded starts a fresh download in
    /// either case.
    /// </summary>
    private bool LoadCachedRandomBackground()
    {
        var cachePath = GetRandomBgCachePath();
        if (!System.IO.File.Exists(cachePath)) return false;

        try
        {
            BgImage.Source = LoadBitmapFromPath(cachePath);
            return true;
        }
        catch
        {
            return false;
        }
    }

    private async void ChangeBg_Click(object sender, RoutedEventArgs e)
    {
        var picker = new Windows.Storage.Pickers.FileOpenPicker();
        picker.SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.PicturesLibrary;
        picker.FileTypeFilter.Add(".png");
        picker.FileTypeFilter.Add(".jpg");
        picker.FileTypeFilter.Add(".jpeg");
        picker.FileTypeFilter.Add(".webp");

        // A desktop WinUI window must give the picker its window handle before it is shown.
        var handle = WinRT.Interop.WindowNative.GetWindowHandle(App.MainWindow);
        WinRT.Interop.InitializeWithWindow.Initialize(picker, handle);

        var file = await picker.PickSingleFileAsync();
        // A cancelled picker returns null, which leaves the background and settings unchanged.
        if (file == null) return;

        try
        {
            // 拷贝到应用本地目录
            var destPath = GetBgFilePath();
            // The picked file is copied over any earlier custom background, so the setting points
            // at a copy the app owns.
            System.IO.File.Copy(file.Path, destPath, true);

            // 保存设置
            var settings = App.Services.GetRequiredService<IAppSettingsService>();
            settings.LoginBackgroundPath = destPath;
            settings.Save();

            // 淡入新背景
            BgImageNext.Source = LoadBitmapFromPath(destPath);
            AnimateOpacity(BgImageNext, 1f, 250);
            AnimateOpacity(BgImage, 0f, 250);
            await Task.Delay(300);

            BgImage.Source = LoadBitmapFromPath(destPath);
            ElementCompositionPreview.GetElementVisual(BgImage).Opacity = 1f;
            ElementCompositionPreview.GetElementVisual(BgImageNext).Opacity = 0f;
            BgImageNext.Source = null;
        }
        catch (Exception ex)
        {
            await ShowDialog("无法设置背景", ex.Message);
        }
    }

    /// <summary>
    /// The setting is cleared first, so even if deleting the file fails, the next load ignores the
    /// custom image.
    /// </summary>
    private async void ResetBg_Click(object sender, RoutedEventArgs e)
    {
        // 清除自定义背景
        var settings = App.Services.GetRequiredService<IAppSettingsService>();
        settings.LoginBackgroundPath = null;
        settings.Save();

        // 删除自定义背景文件
        try { System.IO.File.Delete(GetBgFilePath()); } catch { }

        // 淡入随机背景
        BgImageNext.Source = null;
        // The upper layer is cleared and made transparent before the download, so the cross-fade
        // starts from a clean state.
        ElementCompositionPreview.GetElementVisual(BgImageNext).Opacity = 0f;
        await LoadRandomBackgroundAsync();
    }

    private async void RandomBg_Click(object sender, RoutedEventArgs e)
    {
        // Uses the same download-and-cross-fade path as the reset button.
        await LoadRandomBackgroundAsync();
    }

    /// <summary>
    /// Downloads to a .tmp file, then copies it over the cache, so the cache file is only written
    /// after the download has finished. The shared client gives up after 3 seconds.
    /// </summary>
    private async Task LoadRandomBackgroundAsync()
    {
        try
        {
            var cachePath = GetRandomBgCachePath();
            var tempPath = cachePath + ".tmp";

            using var stream = await _httpClient.GetStreamAsync($"{RandomBgApi}?t={DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}");
            using var file = System.IO.File.Create(tempPath);
            await stream.CopyToAsync(file);
            // Closing the file explicitly releases its handle before File.Copy reads it; the using
            // statement alone would close it only at the end of the block.
            await file.DisposeAsync();
            await stream.DisposeAsync();

            System.IO.File.Copy(tempPath, cachePath, true);
            try { System.IO.File.Delete(tempPath); } catch { }

            // One bitmap object is assigned to both layers, so the final swap shows the same image
            // without loading it again.
            var source = LoadBitmapFromPath(cachePath);

            // 淡入新的随机背景
            BgImageNext.Source = source;
            AnimateOpacity(BgImageNext, 1f, 260);
            AnimateOpacity(BgImage, 0f, 260);
            await Task.Delay(300);

            BgImage.Source = source;
            ElementCompositionPreview.GetElementVisual(BgImage).Opacity = 1f;
            ElementCompositionPreview.GetElementVisual(BgImageNext).Opacity = 0f;
            BgImageNext.Source = null;
        }
        catch
        {
            try
            {
                // A failed download keeps the cached random image; only without one does the
                // bundled default show.
                if (!LoadCachedRandomBackground())
                    BgImage.Source = new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(new Uri("ms-appx:///Assets/LoginBackground.png"));
            }
            catch { }

            ElementCompositionPreview.GetElementVisual(BgImage).Opacity = 1f;
            ElementCompositionPreview.GetElementVisual(BgImageNext).Opacity = 0f;
            BgImageNext.Source = null;
        }
    }

    /// <summary>
    /// Reads the choice from the item's Tag rather than its index. It saves the setting, applies it
    /// to the main window, and sets it on the page so the page changes at once.
    /// </summary>
    private void ThemeCombo_Changed(object sender, SelectionChangedEventArgs e)
    {
        if (!_settingsInitialized) return;
        if (ThemeComboBox.SelectedItem is not ComboBoxItem item) return;
        var tag = item.Tag as string;
        if (tag == null) return;
        var theme = tag switch
        {
            "Light" => ElementTheme.Light,
            "Dark" => ElementTheme.Dark,
            _ => ElementTheme.Default
        };
        var settings = App.Services.GetRequiredService<IAppSettingsService>();
        settings.CurrentTheme = theme;
        settings.Save();
        App.MainWindow?.SetTheme(theme);
        RequestedTheme = theme;
    }

    /// <summary>
    /// The Tag string (Mica, MicaAlt or Acrylic) is stored and passed to the window exactly as
    /// written in the XAML.
    /// </summary>
    private void BackdropCombo_Changed(object sender, SelectionChangedEventArgs e)
    {
        if (!_settingsInitialized) return;
        if (BackdropComboBox.SelectedItem is not ComboBoxItem item) return;
        var tag = item.Tag as string;
        if (tag == null) return;

        var settings = App.Services.GetRequiredService<IAppSettingsService>();
        settings.BackdropType = tag;
        settings.Save();
        App.MainWindow?.SetBackdrop(tag);
    }

    // ==================== 设置按钮动画 ====================

    private void SettingsBtn_PointerEntered(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        // The state is set on the button and reaches the AnimatedIcon inside it, which plays the
        // matching transition.
        AnimatedIcon.SetState((UIElement)sender, "PointerOver");
    }

    private void SettingsBtn_PointerExited(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        AnimatedIcon.SetState((UIElement)sender, "Normal");
    }

    private void SettingsBtn_PointerPressed(object sender, Microsoft.UI.Xaml.Input.PointerRoutedEventArgs e)
    {
        AnimatedIcon.SetState((UIElement)sender, "Pressed");
    }

    private void RootGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Clips to the current size, so any drawing beyond the grid's bounds, such as the 1.03
        // scale-up before navigation, is cut off at the edge.
        RootGrid.Clip = new Microsoft.UI.Xaml.Media.RectangleGeometry { Rect = new Windows.Foundation.Rect(0, 0, e.NewSize.Width, e.NewSize.Height) };
    }

    private void NavigateToShell()
    {
        var mainWindow = App.MainWindow;
        // Unlocks the size first, so the shell opens in a window that can be resized.
        mainWindow?.SetLoginWindowSizeLock(false);
        mainWindow?.NavigateToShell();
    }

    /// <summary>
    /// The dialog takes the page's actual theme, so it matches the page even when the page theme
    /// was set apart from the window's.
    /// </summary>
    private async Task ShowDialog(string title, string content)
    {
        var dialog = new ContentDialog
        {
            Title = title,
            Content = content,
            CloseButtonText = "确定",
            XamlRoot = this.XamlRoot,
            RequestedTheme = this.ActualTheme
        };

        // 弹窗缩放淡入效果
        dialog.Opened += (s, _) =>
        {
            // The centre is set from the measured size when Opened fires, so the 0.92-to-1 scale
            // grows from the middle of the dialog.
            if (s is ContentDialog d)
            {
                // Composition 缩放
                var vis = ElementCompositionPreview.GetElementVisual(d);
                vis.CenterPoint = new Vector3(
                    (float)d.ActualWidth / 2, (float)d.ActualHeight / 2, 0);
                vis.Opacity = 0f;
                vis.Scale = new Vector3(0.92f, 0.92f, 1f);
                AnimateOpacity(d, 1f, 200);
                AnimateScale(d, 1f, 250);
            }
        };

        // The caller waits until the dialog is closed, which is how the handlers above pause
        // before continuing or returning.
        await dialog.ShowAsync();
    }
}
