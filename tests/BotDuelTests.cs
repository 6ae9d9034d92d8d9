/*
 * Checks a bot's damage: only the player's car hurts it, each hit costs 3 to 25, and running out
 * of health ends the race once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 4: the bot duel.</summary>
public class BotDuelTests : WorldTest
{
    [Fact]
    public void EachPlayerHitCostsThreeToTwentyFiveAndZeroEndsTheRaceOnce()
    {
        Launch();
        CurrentRace(3);
        GameObject car = PlayerCar().gameObject;
        DamageManager bot = Make<DamageManager>("Bot", d => d.imageDamage = new GameObject("Hp").AddComponent<Image>());
        int ends = 0;
        GameManager.onEndRace += () => ends++;
        World.RunFrame(0.02f);

        Hit(bot, car, 100);
        World.Run(2);
        // Speed 100 costs the cap of 25, and the bar reading 5/30 makes the full health 30.
        Assert.Equal(5 / 30f, bot.imageDamage.fillAmount, 3);

        Hit(bot, new GameObject("Traffic"), 100);
        Hit(bot, car, 1);
        Assert.Equal(0, ends);
        // Two minus 3 goes below zero, so the race ends here, and the next hit does not raise the
        // event again.
        Hit(bot, car, 1);
        Hit(bot, car, 1);
        Assert.True(GameManager.Instance.endRace);
        Assert.Equal(1, ends);
    }

    static void Hit(DamageManager bot, GameObject from, float speed)
    {
        bot.gameObject.SendMessage("OnCollisionEnter", new Collision(from, new Vector3(0, 0, speed)), SendMessageOptions.DontRequireReceiver);
    }
}
