/*
 * Plays each of the six errand levels and checks what shows after each step. Each test first walks
 * to the second point and expects no clear, since order matters. It then walks to the first point
 * and follows the errand screens, with waits that bracket when each appears and goes. Afterwards
 * it expects the play screen and the second point to show, with the first point's minimap marker
 * off. Finally it walks to the second point and expects clear.
 */
using UnityEngine;
using Xunit;

public class ErrandTests : Play
{
    [Fact]
    public void Level2WifeThenMarket()
    {
        Enter(1);
        Do("walk MarketPoint", "wait 3.1");
        Assert.False(Shows("clear"));
        Do("walk WifePoint", "wait 0.1");
        // Within 0.1 s of reaching WifePoint, the list shows and the Talk state on player0 is
        // enabled.
        Assert.True(Shows("list") && host.Find("player0").GetComponent<Animation>()["Talk"].enabled);
        Assert.False(Shows("playscreen") || Shows("joystick_player0"));
        // The two waits bracket the list's time: it still shows 4.8 s after arrival (0.1 + 4.7)
        // and is gone by 5.1 s.
        Do("wait 4.7");
        Assert.True(Shows("list"));
        Do("wait 0.3");
        Assert.False(Shows("list") || Shows("WifePoint") || host.Find("WifePoint").GetComponent<bl_MiniMapItem>().enabled);
        Assert.True(Shows("playscreen") && Shows("joystick_player0") && Shows("MarketPoint"));
        Do("walk MarketPoint", "wait 3.1");
        Assert.True(Shows("clear"));
    }

    [Fact]
    public void Level3MarketThenWife()
    {
        Enter(2);
        Do("walk WifePoint", "wait 3.1");
        Assert.False(Shows("clear"));
        Do("walk MarketPoint");
        Assert.True(Shows("list") && Shows("playscreen"));
        Assert.False(Shows("MarketPoint"));
        // The play screen and joystick go within 1.1 s of reaching MarketPoint. They are still
        // hidden at 8.8 s (1.1 + 7.7) and back by 9.1 s.
        Do("wait 1.1");
        Assert.False(Shows("playscreen") || Shows("joystick_player0"));
        Do("wait 7.7");
        Assert.False(Shows("playscreen"));
        Do("wait 0.3");
        Assert.True(Shows("playscreen") && Shows("joystick_player0") && Shows("WifePoint"));
        Assert.False(Shows("list") || host.Find("MarketPoint").GetComponent<bl_MiniMapItem>().enabled);
        Do("walk WifePoint", "wait 3.1");
        Assert.True(Shows("clear"));
    }

    [Fact]
    public void Level4HospitalThenHome()
    {
        Enter(3);
        Do("walk HomePoint", "wait 3.1");
        Assert.False(Shows("clear") || Shows("HomeBaby"));
        Do("walk HospitalPoint");
        Assert.True(Shows("HospitalBaby"));
        // MedicalList is absent 2.9 s after arrival and shown by 3.1 s. The play screen then stays
        // off at 15.9 s (3.1 + 12.8) and is back by 16.1 s.
        Do("wait 2.9");
        Assert.False(Shows("BackBaby") || Shows("MedicalList"));
        Do("wait 0.2");
        Assert.True(Shows("MedicalList"));
        Assert.False(Shows("playscreen"));
        Do("wait 12.8");
        Assert.False(Shows("playscreen"));
        Do("wait 0.2");
        Assert.True(Shows("playscreen") && Shows("HomePoint") && Shows("BackBaby"));
        Assert.False(Shows("MedicalList") || host.Find("HospitalPoint").GetComponent<bl_MiniMapItem>().enabled);
        Do("walk HomePoint", "wait 3.1");
        Assert.True(Shows("clear") && Shows("HomeBaby"));
    }

    [Fact]
    public void Level5StoreThenHomeAlsoThroughTriggers()
    {
        Enter(4);
        Do("walk homepoint", "wait 3.1");
        Assert.False(Shows("clear"));
        Do("walk storpoint");
        Assert.True(Shows("list"));
        Do("wait 10.1");
        Assert.True(Shows("playscreen") && Shows("homepoint"));
        Assert.False(Shows("list") || host.Find("storpoint").GetComponent<bl_MiniMapItem>().enabled);
        // The distance check has fired; only the trigger answers a second walk.
        Do("walk storpoint");
        Assert.True(Shows("list"));
        Do("wait 10.1", "walk homepoint", "wait 3.1");
        Assert.True(Shows("clear"));
    }

    [Fact]
    public void Level6TableThenOffice()
    {
        Enter(5);
        Do("walk officepoint", "wait 3.1");
        Assert.False(Shows("clear"));
        Do("walk tablepoint");
        Assert.True(Shows("list"));
        // The play screen is hidden by 1.1 s. By 6.1 s donelist has replaced list, and by 15.1 s
        // the play screen and officepoint are back.
        Do("wait 1.1");
        Assert.False(Shows("playscreen"));
        Do("wait 5");
        Assert.True(Shows("donelist"));
        Assert.False(Shows("list"));
        Do("wait 9");
        Assert.True(Shows("playscreen") && Shows("officepoint"));
        Assert.False(Shows("donelist") || Shows("tablepoint") || host.Find("tablepoint").GetComponent<bl_MiniMapItem>().enabled);
        Do("walk officepoint", "wait 3.1");
        Assert.True(Shows("clear"));
    }

    [Fact]
    public void Level7StoreThenHome()
    {
        Enter(6);
        Do("walk homepoint", "wait 5.1");
        Assert.False(Shows("clear"));
        Do("walk storepoint");
        Assert.True(Shows("list"));
        Do("wait 1.1");
        Assert.False(Shows("playscreen"));
        Do("wait 4");
        Assert.True(Shows("playscreen") && Shows("homepoint"));
        Assert.False(Shows("list") || host.Find("storepoint").GetComponent<bl_MiniMapItem>().enabled);
        // Reaching homepoint clears only after a delay: not at 4.9 s, but by 5.1 s. This is why
        // the wrong-order check above waits 5.1 s rather than 3.1 s.
        Do("walk homepoint", "wait 4.9");
        Assert.False(Shows("clear"));
        Do("wait 0.2");
        Assert.True(Shows("clear"));
    }
}
