using UnityEngine;
using Xunit;

public class DiceTests : TestWorld
{
    private static T Make<T>() where T : Component
    {
        T made = null;
        Engine.Build(() => made = new GameObject(typeof(T).Name).AddComponent<T>());
        return made;
    }

    [Theory]
    [InlineData(ClassHier.Rich, 4, "firstSick")]
    [InlineData(ClassHier.Rich, 5, "regular")]
    [InlineData(ClassHier.Poor, 32, "firstSick")]
    [InlineData(ClassHier.Poor, 33, "regular")]
    public void HospitalCheckSplitsAtTheClassBand(ClassHier charClass, int roll, string route)
    {
        Make<Settings>();
        Make<GameManager>().randomChance = roll;
        Assert.Equal(route, Make<Dice_HospitalCheck>().DiceCheck(charClass));
    }
}
