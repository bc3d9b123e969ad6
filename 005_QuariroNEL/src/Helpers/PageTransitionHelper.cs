using System.Numerics;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Hosting;

namespace Quariro.NEL.Helpers;

public static class PageTransitionHelper
{
    /// <summary>
    /// Fades the element in while it slides up by offset pixels to its place, over durationMs. A
    /// null element does nothing.
    /// </summary>
    public static void RunSlideFadeIn(UIElement? element, float offset, int durationMs)
    {
        if (element is null) return;
        ElementCompositionPreview.SetIsTranslationEnabled(element, true);
        var visual = ElementCompositionPreview.GetElementVisual(element);
        var compositor = visual.Compositor;
        var ease = compositor.CreateCubicBezierEasingFunction(new Vector2(0.1f, 0.9f), new Vector2(0.2f, 1f));

        var fade = compositor.CreateScalarKeyFrameAnimation();
        fade.InsertKeyFrame(0f, 0f);
        fade.InsertKeyFrame(1f, 1f, ease);
        fade.Duration = TimeSpan.FromMilliseconds(durationMs);

        var slide = compositor.CreateVector3KeyFrameAnimation();
        slide.InsertKeyFrame(0f, new Vector3(0, offset, 0));
        slide.InsertKeyFrame(1f, Vector3.Zero, ease);
        slide.Duration = TimeSpan.FromMilliseconds(durationMs);

        visual.StartAnimation("Opacity", fade);
        visual.StartAnimation("Translation", slide);
    }
}
