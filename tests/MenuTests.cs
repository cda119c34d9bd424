/*
 * Drives menu buttons, the notification center and the tutorial by building objects with Child,
 * starting them with Play and stepping frames while Input is set by hand. A button is pressed
 * either by one touch that lasts a single frame or by Fire1 held for one frame and released on the
 * next. Each test then reads back what a Listener heard, the sounds from Played and the button's
 * scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>Hears the notifications the tests post and the buttons send.</summary>
    class Listener : MonoBehaviour
    {
        public readonly List<string> heard = new List<string>();
        /// <summary>
        /// Each entry is the direction and the payload's HASHTABLE_STR value, or "-" when the
        /// notification has no data. NTF_TEST_PLAIN takes no argument, and the notification test
        /// shows that such an observer is still called.
        /// </summary>
        void NTF_TEST_DOWN(clNotification n) { heard.Add("down " + (n.data == null ? "-" : n.data[clMenuTouchComponent.HASHTABLE_STR])); }
        void NTF_TEST_UP(clNotification n) { heard.Add("up " + (n.data == null ? "-" : n.data[clMenuTouchComponent.HASHTABLE_STR])); }
        void NTF_TEST_PLAIN() { heard.Add("plain"); }
    }

    Listener Listen(params string[] names)
    {
        Listener listener = Child<Listener>("Listener");
        foreach (string name in names)
            clNotificationCenter.AddObserver(listener, name);
        return listener;
    }

    clMenuTouchComponent Button(string hash)
    {
        clMenuTouchComponent button = Child<clMenuTouchComponent>("Button");
        button.transform.position = new Vector3(1, -2, 0);
        button.touchEventsEnabled = true;
        button.touchDownNotification = "NTF_TEST_DOWN";
        button.touchUpNotification = "NTF_TEST_UP";
        button.touchNotificationHash = hash;
        // The tests read this ID back as "sound 3" from Played.
        button.touchDownSoundID = 3;
        return button;
    }

    void Touch(clMenuTouchComponent button, TouchPhase phase)
    {
        // The touch lasts exactly one frame at the button's screen point, and clearing it
        // afterwards keeps later frames free of touches.
        Input.touches = new[] { new Touch { phase = phase, position = OnScreen(menuCamera, button.transform.position) } };
        Frames(1);
        Input.touches = new Touch[0];
    }

    void Click(clMenuTouchComponent button)
    {
        // Together, the held frame and the released frame give one down and one up notification,
        // as the mouse test shows.
        Input.mousePosition = OnScreen(menuCamera, button.transform.position);
        Input.fire1 = true;
        Frames(1);
        Input.fire1 = false;
        Frames(1);
    }

    [Fact]
    public void TouchScalesTheButtonAndPostsItsNotificationsAndSound()
    {
        clMenuTouchComponent button = Button("7");
        Listener listener = Listen("NTF_TEST_DOWN", "NTF_TEST_UP");
        Play();

        Touch(button, TouchPhase.Began);
        // While held, the button is scaled to 1.1, and the down notification with hash "7" and
        // sound 3 come on that same frame.
        Assert.Equal(1.1f, button.transform.localScale.x, 4);
        Assert.Equal(new[] { "down 7" }, listener.heard);
        Assert.Equal(new[] { "sound 3" }, Played());
        Touch(button, TouchPhase.Ended);
        Assert.Equal(new[] { "down 7", "up 7" }, listener.heard);
        // The scale returns to 1 only on a frame after the Ended touch.
        Frames(1);
        Assert.Equal(1f, button.transform.localScale.x);
    }

    [Fact]
    public void MouseClickPostsDownAndUpWithoutPayloadWhenNoHashIsSet()
    {
        // With no hash the notifications carry no data, so the listener records "-".
        clMenuTouchComponent button = Button(null);
        Listener listener = Listen("NTF_TEST_DOWN", "NTF_TEST_UP");
        Play();
        Click(button);
        Assert.Equal(new[] { "down -", "up -" }, listener.heard);
        Assert.Equal(1f, button.transform.localScale.x);
    }

    [Fact]
    public void ButtonIgnoresInputWhileDisabledOrLockedAndRestoresItsState()
    {
        clMenuTouchComponent button = Button("1");
        Listener listener = Listen("NTF_TEST_DOWN", "NTF_TEST_UP");
        Play();

        button.SetInputEnabled(false);
        // With input disabled the collider is off, and neither a click nor a touch is heard until
        // the previous state is restored.
        Assert.False(button.GetComponent<Collider2D>().enabled);
        Click(button);
        Touch(button, TouchPhase.Began);
        Assert.Empty(listener.heard);

        button.RestorePreviousInputState();
        Assert.True(button.GetComponent<Collider2D>().enabled);
        Click(button);
        Assert.Equal(new[] { "down 1", "up 1" }, listener.heard);

        clSwipeControl.hasInputLock = true;
        // hasInputLock is static, so finally resets it even if the click throws, and it cannot
        // leak into other tests.
        try
        {
            Click(button);
        }
        finally
        {
            clSwipeControl.hasInputLock = false;
        }
        // The locked click adds nothing, so only the two entries of the earlier click remain.
        Assert.Equal(2, listener.heard.Count);
    }

    [Fact]
    public void NotificationsReachTheirObserversWithOrWithoutTheNotificationUntilRemoved()
    {
        Listener listener = Listen("NTF_TEST_UP", "NTF_TEST_PLAIN");
        Play();
        clNotificationCenter.PostNotification(listener, "NTF_TEST_UP", new Hashtable { { clMenuTouchComponent.HASHTABLE_STR, "x" } });
        clNotificationCenter.PostNotification(listener, "NTF_TEST_PLAIN");
        clNotificationCenter.PostNotification(listener, "NTF_TEST_DOWN");
        Assert.Equal(new[] { "up x", "plain" }, listener.heard);

        clNotificationCenter.RemoveObserver(listener, "NTF_TEST_PLAIN");
        clNotificationCenter.PostNotification(listener, "NTF_TEST_PLAIN");
        // The up notification posted without data is recorded as "up -", and the removed plain
        // observer hears nothing more.
        clNotificationCenter.PostNotification(listener, "NTF_TEST_UP");
        Assert.Equal(new[] { "up x", "plain", "up -" }, listener.heard);
    }

    [Fact]
    public void TutorialOpensFirstAndItsGoButtonStartsOneRun()
    {
        clSubTutorial tutorial = Child<clSubTutorial>("Tutorial", menuManager);
        tutorial.tutorialAnimator = tutorial.gameObject.AddComponent<Animator>();
        tutorial.pMainPivot = Child<clMenuPositionComponent>("Pivot", tutorial);
        tutorial.pMainPivot.hiddenPosition = new Vector3(0, -20, 0);
        tutorial.pMainPivot.transform.localPosition = tutorial.pMainPivot.hiddenPosition;
        clMenuTouchComponent go = Child<clMenuTouchComponent>("GO", tutorial.pMainPivot);
        go.transform.localPosition = new Vector3(0, -2, 0);
        go.touchEventsEnabled = true;
        go.touchUpNotification = "NTF_GO_GAME_BTN";
        menuManager.subMenus = new clSubMenu[] { tutorial };
        clEnemy_A obstacle = Child<clEnemy_A>("A");
        Play(obstacle);
        // Ten frames bring the tutorial pivot from its hidden y of -20 to zero, and the obstacle
        // is still available.
        Frames(10);
        Assert.Equal(Vector3.zero, tutorial.pMainPivot.transform.localPosition);
        Assert.True(obstacle.IsAvailable());

        Click(go);
        Frames(1);
        Assert.False(obstacle.IsAvailable());
        Assert.Equal(0f, tutorial.tutorialAnimator.speed);
        int guid = obstacle.GUID;
        Click(go);
        Frames(1);
        // After the first GO the obstacle is taken and the animator stops. A GUID unchanged by a
        // second GO shows that press starts no further run.
        Assert.Equal(guid, obstacle.GUID);
    }
}
