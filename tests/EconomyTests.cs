/*
 * Drives the clicker economy through scripted steps and direct calls, then checks gold, worker
 * counts, prices and which buttons show. Each test starts from Story(), which hands back the Click
 * whose gold field the tests read and overwrite to afford or refuse purchases. Run takes method
 * names and "wait" steps, while Get, Obj, Text and Sprite read scripts, objects, label text and
 * sprite names back. Several tests loop over numbered fields and methods by reflection, so names
 * such as cost1 and PurchasedItem1 must stay public and keep their numbering.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EconomyTests : Play
{
    [Fact]
    public void PiggyBankCountsClicksAndPaysMoreForMineWorkersAndClickUpgrades()
    {
        Click click = Story();
        // A plain click pays 1 coin, and the display shows the whole number.
        Run("Click.Clicked");
        Assert.Equal(1, click.gold);
        Assert.Equal("Fluffcoins: 1", Text("goldDisplay"));

        click.gold = 1200;
        Run("UnlockManager.PurchasedItem3");
        // Four mine workers lift a click from 1 to 3 coins; the free-worker count is set directly,
        // so no hiring price is paid.
        Get<Workers>().freeWorkersCount = 4;
        Repeat("Item3.HireWorker", 4);
        click.gold = 0;
        click.Clicked();
        Assert.Equal(3, click.gold);

        // The sum covers upgrades 18 and 19. Each swaps the pig sprite, and together they raise a
        // click to 12 coins.
        click.gold = 70000 + 500000;
        Run("ShopManager.PurchasedUpgrade18");
        Assert.Equal("pigSilver", Sprite("click"));
        Run("ShopManager.PurchasedUpgrade19");
        Assert.Equal("pigGold", Sprite("click"));
        float before = click.gold;
        click.Clicked();
        Assert.Equal(before + 12, click.gold);
        // Three clicks in all, one through Run and two direct calls, so both paths count.
        Assert.Equal(3, click.timesClicked);
    }

    [Fact]
    public void BuildingsAreBoughtAtTheirCostAndBuyButtonsAppearAtThresholds()
    {
        Click click = Story();
        Run("UnlockManager.PurchasedItem1");
        // With no gold the purchase is refused and the flag stays false.
        Assert.False(Get<UnlockManager>().purchased1);
        Run("Click.Clicked");
        // A single click is enough to reveal the first buy button.
        Assert.True(Obj("buybutton1").activeSelf);

        GameObject button = Obj("buybutton1");
        // 60 − 50 leaves 10, so the first building costs 50.
        click.gold = 60;
        Run("UnlockManager.PurchasedItem1");
        Assert.Equal(10, click.gold);
        Assert.True(Obj("limo").activeSelf);
        Assert.False(Obj("inlimo").activeSelf);
        // The button was destroyed, not hidden. The engine's == treats a destroyed object as null,
        // while Assert.Null would only check the reference.
        Assert.True(button == null);
        Assert.False(Obj("buybutton2").activeSelf);
        Get<Workers>().freeWorkersCount = 1;
        // Hiring the first worker there is what shows the second building's button.
        Run("Item1.HireWorker");
        Assert.True(Obj("buybutton2").activeSelf);
    }

    [Fact]
    public void EachBuildingTakesItsCostOnceAndNothingWithTooFewCoins()
    {
        Click click = Story();
        UnlockManager unlock = Get<UnlockManager>();
        string[] sites = { "limo", "bakery", "mine", "hospital", "bank", "factory", "tower", "akw" };
        for (int i = 1; i <= 8; i++)
        {
            // The (float) cast needs each costN to be a public float field; otherwise GetField
            // gives null and the line throws.
            float cost = (float)typeof(UnlockManager).GetField("cost" + i).GetValue(unlock);
            // One coin short, so nothing is built.
            click.gold = cost - 1;
            typeof(UnlockManager).GetMethod("PurchasedItem" + i).Invoke(unlock, null);
            Assert.False(Obj(sites[i - 1]).activeSelf);
            click.gold = cost * 2;
            // Two calls with double the cost must leave exactly one cost, so a built site charges
            // nothing the second time; its "in" object stays hidden either way.
            typeof(UnlockManager).GetMethod("PurchasedItem" + i).Invoke(unlock, null);
            typeof(UnlockManager).GetMethod("PurchasedItem" + i).Invoke(unlock, null);
            Assert.Equal(cost, click.gold);
            Assert.True(Obj(sites[i - 1]).activeSelf);
            Assert.False(Obj("in" + sites[i - 1]).activeSelf);
        }
    }

    [Fact]
    public void UnlockSoundPlaysAndGoesAfterItsLength()
    {
        Story();
        UnlockManager unlock = Get<UnlockManager>();
        // A one-second clip puts the checks at 0.9 s and 1.0 s on either side of the moment the
        // AudioSource is removed.
        unlock.unlockSound.length = 1f;
        Run("UnlockManager.PlaySound");
        AudioSource source = unlock.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Same(unlock.unlockSound, source.clip);
        Run("wait 0.9");
        Assert.NotNull(unlock.GetComponent<AudioSource>());
        Run("wait 0.1");
        Assert.Null(unlock.GetComponent<AudioSource>());
    }

    [Fact]
    public void WorkersCostMoreWithEachHireArriveFreeAndGoOnlyToBuiltBuildings()
    {
        Click click = Story(1000);
        Workers workers = Get<Workers>();
        // Pinning the price at 100 gives the sequence 100, then 115 (100·1.15), then 132
        // (100·1.15² = 132.25, rounded).
        workers.cost = 100;
        Run("wait 0.02", "Workers.BuyWorker", "Workers.BuyWorker");
        Assert.Equal(1000 - 100 - 115, click.gold);
        Assert.Equal(2, workers.freeWorkersCount);
        Assert.Equal(132, workers.cost);
        // 131 is one coin under the 132 price, so this purchase fails and the count stays at 2.
        click.gold = 131;
        Run("Workers.BuyWorker");
        Assert.Equal(2, workers.freeWorkersCount);
        Run("wait 10");
        // The third worker comes from the ten seconds passing, not from the refused purchase.
        Assert.Equal(3, workers.freeWorkersCount);

        Item1 limo = Get<Item1>();
        // Hiring before the building exists moves no worker.
        limo.HireWorker();
        Assert.Equal(0, limo.workersCount);
        click.gold = 50;
        // 50 coins build it, and the hire takes one free worker: 3 → 2.
        Run("UnlockManager.PurchasedItem1", "Item1.HireWorker");
        Assert.Equal(1, limo.workersCount);
        Assert.Equal(2, workers.freeWorkersCount);
        workers.freeWorkersCount = 0;
        // With no free workers left, the hire does nothing.
        Run("Item1.HireWorker");
        Assert.Equal(1, limo.workersCount);
    }

    [Fact]
    public void WorkerUpgradesAppearAtTwentyAndFortyAndBringMoreAHire()
    {
        Click click = Story(1e7f);
        Workers workers = Get<Workers>();
        // A base price of 10 keeps 1e7 gold ample for the 31 purchases below.
        workers.cost = 10;
        Run("wait 0.02");
        Repeat("Workers.BuyWorker", 20);
        // Twenty bought workers reveal the first worker upgrade.
        Assert.True(Obj("shopButtonUpgrade").activeSelf);
        Run("Workers.buyWorkerUpgrade", "Workers.BuyWorker");
        Assert.False(Obj("shopButtonUpgrade").activeSelf);
        // After the first upgrade one purchase brings 2 workers (20 → 22); nine more purchases
        // reach 40, the second threshold.
        Assert.Equal(22, workers.freeWorkersCount);
        Repeat("Workers.BuyWorker", 9);
        Assert.True(Obj("shopButtonUpgrade2").activeSelf);
        Run("Workers.buyWorkerUpgrade2", "Workers.BuyWorker");
        // After the second upgrade one purchase brings 5 workers: 40 → 45.
        Assert.Equal(45, workers.freeWorkersCount);
        // The price follows the 45 workers gained, not the 31 purchases, so the bonus workers
        // raise it too.
        Assert.Equal(Mathf.Round(10 * Mathf.Pow(1.15f, 45)), workers.cost);
    }

    [Fact]
    public void BuildingsPayTheirWorkersAndGpsDisplaySumsThem()
    {
        Click click = Story(50);
        Run("UnlockManager.PurchasedItem1");
        Get<Workers>().freeWorkersCount = 10;
        // Five workers at 0.2 coins each make 1 coin a second; the gold comparison allows three
        // decimals.
        Repeat("Item1.HireWorker", 5);
        float before = click.gold;
        Run("wait 1");
        Assert.Equal(before + 1, click.gold, 3);
        Assert.Equal("Fluffcoin / Sec: 1", Text("gpsDisplay"));
        Repeat("Item1.HireWorker", 5);
        Run("wait 0.1");
        // At 10 workers the label turns plural: "Fluffcoin" at 1 coin a second, "Fluffcoins" at 2.
        Assert.Equal("Fluffcoins / Sec: 2", Text("gpsDisplay"));
        Assert.Equal("Lemonade stand: 2 Fluffcoins / Sec", Text("Item1.gpsText"));
    }

    [Fact]
    public void UpgradesRaiseEachBuildingsPayPerWorker()
    {
        Story();
        ShopManager shop = Get<ShopManager>();
        Item1 limo = Get<Item1>();
        Item2 bakery = Get<Item2>();
        Item3 mine = Get<Item3>();
        Item6 factory = Get<Item6>();
        Item8 akw = Get<Item8>();
        limo.workersCount = bakery.workersCount = mine.workersCount = factory.workersCount = akw.workersCount = 10;
        // Recomputes each rate from the current upgrade flags and returns the five buildings' pay
        // plus the mine's click multiplier, rounded to three places.
        double[] Pay()
        {
            limo.AutoGoldPerSec();
            bakery.AutoGoldPerSec();
            mine.AutoGoldPerSec();
            factory.AutoGoldPerSec();
            akw.AutoGoldPerSec();
            mine.WorkerMultiplier();
            return new[] { limo.item1gps, bakery.item2gps, mine.item3gps, factory.item6gps, akw.item8gps, mine.item3WorkerMultiplier }
                .Select(v => Math.Round(v, 3)).ToArray();
        }
        // Base values with ten workers each; the flags below are set directly, so no gold is
        // spent.
        Assert.Equal(new[] { 0.2, 0.5, 1, 2.5, 20, 5 }, Pay());
        shop.purchased1 = shop.purchased2 = shop.purchased3 = shop.purchased5 = true;
        // Upgrades 1, 2, 3 and 5 double every value except the plant's.
        Assert.Equal(new[] { 0.4, 1, 2, 5, 20, 10 }, Pay());
        shop.purchased13 = shop.purchased14 = shop.purchased15 = shop.purchased7 = shop.purchased17 = true;
        // This group multiplies limo, bakery and plant by 10, the mine by 2.5, the factory by 2
        // and the multiplier by 5.
        Assert.Equal(new[] { 4, 10, 5, 10, 200, 50.0 }, Pay());
        shop.purchased16 = true;
        // Upgrade 16 alone multiplies the factory's pay by ten.
        Assert.Equal(new[] { 4, 10, 5, 100, 200, 50.0 }, Pay());
        shop.purchased12 = true;
        // Upgrade 12 doubles all six values.
        Assert.Equal(new[] { 8, 20, 10, 200, 400, 100.0 }, Pay());
        shop.purchased20 = true;
        // Upgrade 20 gives limo a further factor of 100: 8 → 800.
        Assert.Equal(800, Pay()[0]);
    }

    [Fact]
    public void BankPaysForAllWorkersHospitalAndTowerBringWorkersAndThePlantLosesThem()
    {
        Click click = Story(1e7f);
        Workers workers = Get<Workers>();
        Run("UnlockManager.PurchasedItem1", "UnlockManager.PurchasedItem5");
        Get<Item1>().workersCount = 10;
        Run("wait 0.1");
        float before = click.gold;
        // A direct call pays once: 2 coins for the ten limo workers, tripled to 6 once shop
        // upgrade 6 is set.
        Get<Item4>().AutoGoldPerSec();
        Assert.Equal(before + 2, click.gold, 3);
        Get<ShopManager>().purchased6 = true;
        Get<Item4>().AutoGoldPerSec();
        Assert.Equal(before + 6, click.gold, 3);

        // Buying the seventh building leaves 3 free workers; with upgrade 8, ten seconds later
        // there are 14.
        Run("UnlockManager.PurchasedItem7");
        Assert.Equal(3, workers.freeWorkersCount);
        Get<ShopManager>().purchased8 = true;
        Run("wait 10");
        Assert.Equal(14, workers.freeWorkersCount);

        Item5 hospital = Get<Item5>();
        ShopManager shop = Get<ShopManager>();
        // Each hospital level runs 200 times, so many rolls are checked; the expected gain is
        // worked out from the roll the call stored.
        foreach (Action level in new Action[] { hospital.RandomNumber, hospital.RandomNumber2, hospital.RandomNumber3 })
            for (int i = 0; i < 200; i++)
            {
                float had = workers.freeWorkersCount;
                level();
                int r = hospital.randomNumber;
                // Delegate equality compares target and method, so a fresh delegate for the same
                // method matches. Level 1 gives +1 for a roll up to 15 and +2 up to 20, and level
                // 2 doubles both. Level 3 gives +4 up to 30 and +8 up to 40. Higher rolls give
                // nothing; for example, level 2 with a roll of 17 adds 4.
                float[] gain = level == hospital.RandomNumber ? new float[] { 1, 2 } : level == hospital.RandomNumber2 ? new float[] { 2, 4 } : new float[] { 4, 8 };
                int low = level == hospital.RandomNumber3 ? 30 : 15, high = level == hospital.RandomNumber3 ? 40 : 20;
                Assert.Equal(had + (r <= low ? gain[0] : r <= high ? gain[1] : 0), workers.freeWorkersCount);
            }

        Item8 akw = Get<Item8>();
        akw.workersCount = 100;
        // The plant loses its stored random number of workers, and half that number once shop
        // upgrade 9 is owned.
        akw.LooseWorkers();
        Assert.Equal(100 - akw.randomNumber, akw.workersCount);
        shop.purchased9 = true;
        akw.workersCount = 100;
        akw.LooseWorkers();
        Assert.Equal(100 - akw.randomNumber / 2, akw.workersCount);
    }

    [Fact]
    public void ShopUpgradesAppearWithANoticeAndUpgradeTenWinsTheGame()
    {
        Click click = Story(1e8f);
        Assert.False(Obj("button1").activeSelf);
        // The first upgrade button needs 20 limo workers, and the short wait lets the change be
        // picked up.
        Run("UnlockManager.PurchasedItem1");
        Get<Item1>().workersCount = 20;
        Run("wait 0.02");
        Assert.True(Obj("button1").activeSelf);
        // The button's appearance brings a notice, which is gone within ten seconds.
        Assert.True(Obj("einblendung").activeSelf);
        Run("wait 10");
        Assert.False(Obj("einblendung").activeSelf);
        Run("ShopManager.PurchasedUpgrade1");
        Assert.True(Get<ShopManager>().purchased1);
        Assert.False(Obj("button1").activeSelf);

        // Upgrade 10 starts the ending. About 2 s later the "eis" object shows; 3 s after that
        // come the happy worker, the text and a saved RainbowEnd of 1; 5 s later the credits scene
        // shows in the engine output.
        Run("ShopManager.PurchasedUpgrade10", "wait 2.1");
        Assert.True(Obj("eis").activeSelf);
        Run("wait 3");
        Assert.Equal("worker1happy", Sprite("worker1"));
        Assert.True(Obj("text").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("RainbowEnd"));
        Run("wait 5");
        Assert.Contains("scene: credits", Engine.output);
    }

    [Fact]
    public void EachShopUpgradeTakesItsCostOnceAndHidesItsButton()
    {
        Click click = Story();
        ShopManager shop = Get<ShopManager>();
        for (int i = 1; i <= 20; i++)
        {
            float cost = (float)typeof(ShopManager).GetField("cost" + i).GetValue(shop);
            // Every button is switched on first, so its hiding can be seen; the double-cost check
            // works as it does for the buildings.
            Obj("button" + i).SetActive(true);
            click.gold = cost - 1;
            typeof(ShopManager).GetMethod("PurchasedUpgrade" + i).Invoke(shop, null);
            Assert.True(Obj("button" + i).activeSelf);
            click.gold = cost * 2;
            typeof(ShopManager).GetMethod("PurchasedUpgrade" + i).Invoke(shop, null);
            typeof(ShopManager).GetMethod("PurchasedUpgrade" + i).Invoke(shop, null);
            Assert.Equal(cost, click.gold);
            Assert.False(Obj("button" + i).activeSelf);
        }
    }

    [Fact]
    public void EachUpgradeButtonAppearsAtItsCondition()
    {
        Story();
        ShopManager shop = Get<ShopManager>();
        UnlockManager unlock = Get<UnlockManager>();
        string Shown()
        {
            // Each listing waits 0.02 s, so the button checks see the values just set.
            Run("wait 0.02");
            return string.Join(" ", Enumerable.Range(1, 20).Where(i => Obj("button" + i).activeSelf));
        }
        Assert.Equal("", Shown());
        Get<Item1>().workersCount = Get<Item2>().workersCount = Get<Item3>().workersCount = 20;
        Assert.Equal("1 2 3", Shown());
        unlock.purchased4 = true;
        // Building 4 alone adds nothing; upgrades 4 to 6 also wait for buildings 5 and 6 and 300
        // workers in total.
        Assert.Equal("1 2 3", Shown());
        unlock.purchased5 = true;
        unlock.purchased6 = true;
        Get<Item4>().allWorkers = 300;
        Assert.Equal("1 2 3 4 5 6", Shown());
        Get<Item6>().workersCount = 20;
        // Twenty factory workers are not enough for 7 and 8, which also need shop upgrade 5,
        // building 7 and 500 workers.
        Assert.Equal("1 2 3 4 5 6", Shown());
        shop.purchased5 = true;
        unlock.purchased7 = true;
        Get<Item4>().allWorkers = 500;
        Assert.Equal("1 2 3 4 5 6 7 8", Shown());
        unlock.purchased8 = true;
        unlock.purchased1 = unlock.purchased2 = unlock.purchased3 = true;
        shop.purchased4 = true;
        // Upgrades 9 to 11 follow building 8, the first three buildings and shop upgrade 4.
        Assert.Equal("1 2 3 4 5 6 7 8 9 10 11", Shown());
        Get<Item1>().workersCount = 50;
        Get<Item2>().workersCount = Get<Item3>().workersCount = Get<Item6>().workersCount = Get<Item8>().workersCount = 100;
        Assert.Equal("1 2 3 4 5 6 7 8 9 10 11", Shown());
        // Flags set directly leave bought upgrades' buttons showing, since only PurchasedUpgrade
        // hides them; owning 1, 2, 3, 7 and 9 brings 13 to 17.
        shop.purchased1 = shop.purchased2 = shop.purchased3 = shop.purchased7 = shop.purchased9 = true;
        Assert.Equal("1 2 3 4 5 6 7 8 9 10 11 13 14 15 16 17", Shown());
        shop.purchased13 = shop.purchased14 = shop.purchased15 = shop.purchased16 = shop.purchased17 = true;
        Get<Click>().timesClicked = 2500;
        // 2500 clicks with 13 to 17 owned bring upgrades 12 and 18.
        Assert.Equal("1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 16 17 18", Shown());
        shop.purchased18 = true;
        Get<Item1>().workersCount = 100;
        // Upgrades 19 and 20 need upgrade 18 and 100 limo workers.
        Assert.Equal("1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 16 17 18 19 20", Shown());
    }
}
