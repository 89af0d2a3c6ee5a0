using System;
using UnityEngine;
using UnityEngine.EventSystems;

// A test in the shop scene that the start builds.
public abstract class ShopGame : Game
{
    protected ShopScene shop;

    // The shop on a given day, loaded after the test's own changes to the save.
    protected ShopScene Open(int day = 20, Action prepare = null)
    {
        shop = new ShopScene();
        // The best day is set along with the day, so reaching it counts as already done.
        GameData.resource.data.stage = day;
        GameData.statistic.data.maxStage = day;
        // Runs after the day is set, so it can change the day, as the idle test does: day 4 with a
        // best of 30.
        prepare?.Invoke();
        return shop.Start();
    }

    /// <summary>
    /// The event carries the component's object as the one selected, which is the object a drag
    /// starts from.
    /// </summary>
    protected static PointerEventData Pointer(Component on) => new PointerEventData { selectedObject = on.gameObject };

    // The player presses anywhere and lets go; a drag ends there.
    protected static void Tap()
    {
        StandIn.Pointer(new Vector3(500, 500, 0), true);
        StandIn.Step(0.05f);
        StandIn.Pointer(new Vector3(500, 500, 0), false);
        StandIn.Step(0.05f);
    }
}
