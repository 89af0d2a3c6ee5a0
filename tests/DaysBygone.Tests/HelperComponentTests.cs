/*
 * Builds each helper component on its own object, with inspector fields set through Make, then
 * steps frames and checks the state it leaves. Every component in a test runs on the same frames,
 * so their timings share one clock. For example, the rotator, lerp, fade and follower all see 0.25
 * s and then 1.25 s.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// U1-U4: the game's motion, timed, audio and UI helper components, driven through frames.
public class HelperComponentTests : Game
{
    [Fact]
    public void OverTimeComponentsMoveRotateFadeAndFollow()
    {
        // 90 degrees a second for 1.25 s is 112.5, hence the 112 to 113 range.
        var rotator = Make<Rotator>(("rotationSpeed", 90f));
        var lerp = Make<PositionLerp>(("targetPosition", new Vector3(4, 0, 0)), ("completionTime", 1f));
        var group = Add<CanvasGroup>();
        var fade = Make<FadeScript>(("canvasGroup", group), ("fadeIn", true), ("time", 1f), ("timeScale", true));
        var parent = new GameObject().transform;
        var child = Make<FosterChild>();
        child.SetParent(parent);
        child.SetOffset(Vector3.up);
        parent.position = new Vector3(2, 3, 0);

        StandIn.Step(0.25f);
        // A quarter of the 1 s fade gives an alpha near 0.25.
        Assert.InRange(group.alpha, 0.2f, 0.3f);
        StandIn.Run(1f, 0.25f);

        // Past its 1 s completion time the lerp sits exactly on the target and reports
        // ORIGINAL_TARGET.
        Assert.Equal(new Vector3(4, 0, 0), lerp.transform.localPosition);
        Assert.Equal(PositionLerp.LerpState.ORIGINAL_TARGET, lerp.GetState());
        Assert.InRange(rotator.transform.eulerAngles.z, 112f, 113f);
        Assert.Equal(1f, group.alpha);
        // Parent (2, 3) plus offset (0, 1) gives (2, 4).
        Assert.Equal(new Vector3(2, 4, 0), child.transform.localPosition);
    }

    [Fact]
    public void TimedComponentsDestroyDisableActivateAndReturnToTheirPool()
    {
        var destroyed = Make<TimedDestroy>(("timeBeforeDestroy", 0.5f));
        var disabled = Make<TimedDisable>(("time", 0.5f));
        var target = new GameObject();
        var delayed = Make<DelayedSetActive>(("objectToSetActive", target), ("timeBeforeSetActive", 0.5f));
        var prefab = StandIn.Build("spark", typeof(PooledObjectTimedDestroy));
        StandIn.Set(prefab.GetComponent<PooledObjectTimedDestroy>(), "timeBeforeDespawn", 0.5f);
        var pool = Add<ObjectPool>();
        pool.SetPrefab(prefab);
        var spark = pool.Instantiate(Vector3.one, Quaternion.identity);

        StandIn.Step(0.1f);
        // At 0.1 s none of the 0.5 s timers has fired.
        Assert.False(target.activeInHierarchy);
        Assert.True(spark.activeInHierarchy);
        StandIn.Run(0.6f, 0.1f);

        // Unity's overloaded == reports a destroyed object as null, which Assert.Null, being a
        // plain reference check, would not see.
        Assert.True(destroyed == null);
        Assert.False(disabled.gameObject.activeInHierarchy);
        Assert.True(target.activeInHierarchy);
        // DelayedSetActive also removes itself once it has activated its target.
        Assert.True(delayed == null);
        Assert.False(spark.activeInHierarchy);
        // Despawned into the pool, the spark comes back as the same object instead of a new one.
        Assert.Same(spark, pool.Instantiate(Vector3.zero, Quaternion.identity));
    }

    [Fact]
    public void AudioComponentsPlayLaterFadeOutAndClickOnlyWhenInteractable()
    {
        var clip = new AudioClip();
        var source = Add<AudioSource>();
        source.clip = clip;
        var delayed = Make<AudioSourceComponent>(("audioSource", source), ("delay", 0.5f), ("timeScale", true));
        var music = Add<AudioSource>(StandIn.Build("bgm"));
        music.volume = 0.8f;
        var controller = Add<AudioSourceController>(music.gameObject);
        StandIn.Set(controller, "audioSource", music);
        StandIn.Set(controller, "fadeTime", 1f);
        music.gameObject.SetActive(true);
        var button = Add<Button>();
        var down = new AudioClip();
        var click = Make<PushButtonAudio>(("audioSource", source), ("button", button), ("buttonDownClip", down));

        delayed.Play();
        controller.Play();
        controller.FadeOut();
        // Nothing plays before the 0.5 s delay.
        Assert.Empty(source.played);
        StandIn.Run(0.6f, 0.1f);
        Assert.Equal(new[] { clip }, source.played);
        // The 1 s fade from 0.8 is 0.6 s along, so the volume (0.32 if the fade is linear) lies
        // between 0.1 and 0.4.
        Assert.InRange(music.volume, 0.1f, 0.4f);
        StandIn.Run(0.6f, 0.1f);
        Assert.False(music.isPlaying);
        // After 1.2 s the fade is over: the volume is 0 and the source has stopped.
        Assert.Equal(0f, music.volume);

        click.OnPointerDown(new PointerEventData());
        button.interactable = false;
        click.OnPointerDown(new PointerEventData());
        // The second press, on a button that is not interactable, plays nothing, so only the down
        // clip follows the delayed clip.
        Assert.Equal(new[] { clip, down }, source.played);
    }

    [Fact]
    public void UiHelpersShowCooldownTextAndNotifications()
    {
        var button = Add<Button>();
        var image = Add<Image>();
        var cooldown = Make<CooldownIndicator>(("cooldown", 1f), ("button", button), ("indicator", image));
        var text = Add<TextMeshProUGUI>();
        var animated = Make<AnimatedText>(("textUI", text), ("tailTime", 0f), ("textPerSecond", 10f));
        var bubble = new GameObject();
        var notification = Make<NotificationBubble>(("bubbleGo", bubble));
        var label = Add<TextMeshProUGUI>();
        var sliderText = Make<SliderValueText>(("text", label), ("valueOperator", "x"), ("valueFormat", "0.0"));
        var slider = Add<Slider>();
        slider.value = 1.5f;

        // One frame runs first so the components have started before the cooldown and the
        // animation begin.
        StandIn.Step(0.1f);
        cooldown.ApplyCooldown();
        // Six characters at 10 a second with no tail time take 0.6 s.
        Assert.Equal(0.6f, animated.StartAnimation("Day 12"), 3);
        StandIn.Step(0.25f);
        Assert.False(button.interactable);
        // The fill reaches 0.25 at a quarter of the 1 s cooldown, and the button stays off until
        // the cooldown ends.
        Assert.Equal(0.25f, image.fillAmount, 3);
        Assert.Equal("Day ", text.text);
        StandIn.Run(1f, 0.25f);
        Assert.True(button.interactable);
        Assert.Equal("Day 12", text.text);

        Assert.False(bubble.activeInHierarchy);
        notification.AddNotificationCount();
        // A count of 1 shows the bubble, and back at 0 it is hidden.
        Assert.True(bubble.activeInHierarchy);
        notification.SubtractNotificationCount();
        Assert.False(bubble.activeInHierarchy);

        sliderText.OnValueChanged(slider);
        // The operator goes before the value, which the "0.0" format shows with one decimal.
        Assert.Equal("x1.5", label.text);
    }
}
