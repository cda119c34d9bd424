using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : SceneTest
{
    /// <summary>
    /// Where available pooled obstacles are kept.
    /// </summary>
    static readonly Vector3 parked = clEnemyFactory.cDEFAULT_ENEMY_POSITION;

    /// <summary>An obstacle that tells what the pause notifications made it do.</summary>
    class RecordingEnemy : clEnemyBase
    {
        public string heard = "";
        public override void StartEnemy(int maestroNode, int param) { }
        public override void KillFX() { }
        public override void PauseAnimations() { heard += "pause "; }
        public override void UnPauseAnimations() { heard += "unpause "; }
    }

    static float Tilt(Transform t)
    {
        float z = t.localRotation.eulerAngles.z;
        // eulerAngles are 0 to 360, so -2° would read 358 without this.
        return z > 180 ? z - 360 : z;
    }

    void StartRun()
    {
        // One frame after the restart lets the dispenser put out its first obstacle.
        clGameRefs.pGameManager.mEventGameOverBtPlayAgain();
        Frames(1);
    }

    [Fact]
    public void BuoyancyRocksAndBobsWithinItsRangesOnlyNearTheCamera()
    {
        clBuoyancy buoy = Child<clBuoyancy>("Buoy");
        buoy.axisTiltZ = true;
        buoy.dip = true;
        buoy.transform.position = new Vector3(0, 5, 50);
        Play();
        void SwingsAroundItsBasePose()
        {
            List<float> tilts = new List<float>(), heights = new List<float>();
            // 90 frames at 1/30 s cover 3 s; each pass samples, then runs a frame.
            for (int i = 0; i < 90; i++, Frames(1))
            {
                tilts.Add(Tilt(buoy.transform));
                heights.Add(buoy.transform.position.y);
            }
            // Tilt swings about ±2° and height about ±0.3 around the base y of 5.
            Assert.InRange(tilts.Max(), 1.9f, 2.2f);
            Assert.InRange(tilts.Min(), -2.2f, -1.9f);
            Assert.InRange(heights.Max(), 5.25f, 5.4f);
            Assert.InRange(heights.Min(), 4.6f, 4.75f);
        }
        SwingsAroundItsBasePose();

        // 12 more frames leave the tilt well away from zero, so a freeze is visible.
        Frames(12);
        float frozenTilt = Tilt(buoy.transform);
        Assert.True(Math.Abs(frozenTilt) > 1);
        // The buoy, at z 50, is now 110 units ahead of the camera, and it must stop moving.
        MoveCamera(-60);
        Frames(20);
        Assert.Equal(frozenTilt, Tilt(buoy.transform));

        // Back in range, it swings around its base pose again, not around the pose it froze in.
        MoveCamera(0);
        SwingsAroundItsBasePose();
    }

    [Fact]
    public void CoinAddsATokenOnDamageAndIsRecycledBelowTheWater()
    {
        clCoin coin = Child<clCoin>("Coin");
        Play(coin);
        StartRun();
        Assert.False(coin.IsAvailable());
        int tokens = clGameData.pProperties.pTokens;
        // Damage adds one token and sends the coin back to the pool.
        coin.NotifyTakeDamage(1);
        Assert.Equal(tokens + 1, clGameData.pProperties.pTokens);
        Assert.True(coin.IsAvailable());
        Assert.Equal(parked, coin.transform.position);

        Frames(1);
        int guid = coin.GUID;
        Frames(1);
        Assert.Equal(guid, coin.GUID);
        // Below the water the coin is reissued with a new GUID and moved to the origin.
        coin.transform.position = new Vector3(0, -0.5f, 0);
        Frames(1);
        Assert.NotEqual(guid, coin.GUID);
        Assert.Equal(Vector3.zero, coin.transform.position);
    }

    [Fact]
    public void ObstaclesArePlacedInTheirLanesAndRecycledBehindTheCamera()
    {
        clEnemy_B enemyB = Child<clEnemy_B>("B");
        enemyB.objectsToActivate = Meshes(17, enemyB);
        clEnemy_C enemyC = Child<clEnemy_C>("C");
        enemyC.objectsToActivate = Meshes(2, enemyC);
        clEnemy_D enemyD = Child<clEnemy_D>("D");
        enemyD.objectsToActivate = Meshes(2, enemyD);
        clEnemyBase[] pool = { Child<clEnemy_A>("A"), enemyB, enemyC, enemyD, Child<clEnemy_E>("E") };
        Play(pool);
        Assert.All(pool, e => Assert.Equal(parked, e.transform.position));
        StartRun();

        HashSet<string> seen = new HashSet<string>();
        HashSet<int> guids = new HashSet<int>();
        // At most 60 dispenses, stopping once every pool member has appeared.
        for (int i = 0; i < 60 && seen.Count < pool.Length; i++)
        {
            // Only one obstacle is out at a time here.
            clEnemyBase active = pool.Single(e => !e.IsAvailable());
            // Each dispense gets a new GUID.
            Assert.True(guids.Add(active.GUID));
            seen.Add(active.gameObject.name);
            Vector3 at = active.transform.position;
            Assert.Equal(mainCamera.transform.position.z + clEnemyDispenser.cDISPENSE_DISTANCE_Z, at.z);
            if (active is clEnemy_A)
                Assert.Equal(0, at.x);
            else if (active is clEnemy_B)
            {
                Assert.Contains(at.x, new float[] { 0, -10, 10, -17, 17 });
                Assert.Single(enemyB.objectsToActivate, m => m.activeSelf);
            }
            else
                Assert.Equal(12, Math.Abs(at.x));

            // 200 units behind the camera it stays; 201 units behind it is recycled.
            MoveCamera(at.z + 200);
            Frames(1);
            Assert.False(active.IsAvailable());
            MoveCamera(at.z + 201);
            Frames(1);
            Assert.DoesNotContain(pool, e => e.GUID == guids.Last() && !e.IsAvailable());
            Assert.All(pool.Where(e => e.IsAvailable()), e => Assert.Equal(parked, e.transform.position));
        }
        Assert.Equal(pool.Length, seen.Count);

        clEnemyBase last = pool.Single(e => !e.IsAvailable());
        last.NotifyTakeDamage(1);
        Assert.True(last.IsAvailable());
        Assert.Equal(parked, last.transform.position);
    }

    [Fact]
    public void BurstingObstacleFiresItsRingHapticAndSoundOnContact()
    {
        clEnemy_F enemyF = Child<clEnemy_F>("F");
        Play(enemyF);
        StartRun();
        Vector3 at = enemyF.transform.position;
        enemyF.NotifyPlayerContact();

        Assert.True(enemyF.IsAvailable());
        Assert.Equal(parked, enemyF.transform.position);
        Transform ring = engine.transform.Cast<Transform>().Single(t => t.gameObject.name == "BubbleRing");
        Assert.Equal(at, ring.position);
        // The log text is matched as written.
        Assert.Contains("Haptic impact: Midium", log.ToString());
        Assert.Equal(new[] { "sound 25" }, Played());
    }

    [Fact]
    public void ClosingObstacleClosesStaysAndIsRecycledBehindTheCamera()
    {
        clEnemy_G enemyG = Child<clEnemy_G>("G");
        enemyG.animator = enemyG.gameObject.AddComponent<Animator>();
        Play(enemyG);
        StartRun();
        Vector3 at = enemyG.transform.position;
        int guid = enemyG.GUID;
        enemyG.NotifyPlayerContact();
        // Five frames let the close animation flag be set.
        Frames(5);

        Assert.True(enemyG.animator.GetBool(clEnemy_G.cANIM_PARAM_CLOSE));
        Assert.False(enemyG.IsAvailable());
        Assert.Equal(at, enemyG.transform.position);

        // Even closed it is recycled once 201 units behind.
        MoveCamera(at.z + 201);
        Frames(1);
        Assert.NotEqual(guid, enemyG.GUID);
    }

    [Fact]
    public void LandmarkShowsItsMonumentAndCelebratesANewBestOnce()
    {
        clEnemy_H enemyH = Child<clEnemy_H>("H");
        enemyH.monuments = Meshes(3, enemyH);
        enemyH.isle = Meshes(2, enemyH);
        Play(enemyH);
        enemyH.ActivateMonumentIndex(1);
        Assert.Equal(new[] { false, true, false }, enemyH.monuments.Select(m => m.activeSelf));
        Assert.Equal(new[] { false, true }, enemyH.isle.Select(m => m.activeSelf));

        // The best level is static and survives between tests, so it is reset first.
        clEnemy_H.bestLandmarkLevel = 0;
        StartRun();
        Frames(10);
        Assert.Equal(1, clEnemy_H.bestLandmarkLevel);
        Assert.Equal(new[] { "sound 28" }, Played());
        Assert.Contains("Haptic impact: Light", log.ToString());
        Assert.Single(engine.transform.Cast<Transform>(), t => t.gameObject.name == "FireWorks");
        Assert.Equal("LANDMARK", Host.Objects.Single(o => o.GetComponent<clTextParticle>() != null).GetComponent<TMPro.TextMeshPro>().text);

        // The same landmark again is no new best.
        MoveCamera(enemyH.transform.position.z + 201);
        Frames(10);
        Assert.Equal(new[] { "sound 28" }, Played());
    }

    [Fact]
    public void PauseAndUnpauseReachEveryStartedEnemy()
    {
        RecordingEnemy first = Child<RecordingEnemy>("First"), second = Child<RecordingEnemy>("Second");
        RecordingEnemy notStarted = Child<RecordingEnemy>("Not started");
        // Inactive before Play, its Start never runs, and the notifications reach only started
        // enemies.
        notStarted.gameObject.SetActive(false);
        Play(first, second, notStarted);
        clNotificationCenter.PostNotification(null, "NTF_GLB_PAUSE_ANIMATIONS");
        clNotificationCenter.PostNotification(null, "NTF_GLB_UNPAUSE_ANIMATIONS");
        Assert.Equal("pause unpause ", first.heard);
        Assert.Equal("pause unpause ", second.heard);
        Assert.Equal("", notStarted.heard);
    }

    [Fact]
    public void DispenserFollowsTheLevelsTheirWaitAndTheirCount()
    {
        // Levels is static, so the originals are restored in finally for other tests.
        clLevelDefs.clDifficultyDef[] levels = clLevelDefs.Levels;
        try
        {
            // The first level lets up to two easy obstacles out, the second only the hard one; the
            // timings below depend on these values.
            clLevelDefs.Levels = new[] {
                new clLevelDefs.clDifficultyDef(2.0f, 0.5f, 0.0f, 2, 0, 0, false, 0, 1, 1.0f, 1),
                new clLevelDefs.clDifficultyDef(999.0f, 0.0f, 0.0f, 1, 1, 1, false, 0, 1, 1.0f, 1),
            };
            clEnemyBase[] easy = { Child<clEnemy_A>("A1"), Child<clEnemy_A>("A2"), Child<clEnemy_A>("A3") };
            clEnemy_E hard = Child<clEnemy_E>("Hard");
            hard.enemyDifficultyLevel = 1;
            Play(easy.Append(hard).ToArray());
            // Counts only the easy obstacles.
            Func<int> active = () => easy.Count(e => !e.IsAvailable());

            clGameRefs.pGameManager.mEventGameOverBtPlayAgain();
            // Frames of 0.25 s: one out at first, a second after the third frame, never three.
            Frames(1, 0.25f);
            Assert.Equal(1, active());
            Frames(1, 0.25f);
            Assert.Equal(1, active());
            Frames(1, 0.25f);
            Assert.Equal(2, active());
            Frames(3, 0.25f);
            Assert.Equal(2, active());

            // The second level takes only the hard one, once fewer than one is active.
            Frames(2, 0.25f);
            Assert.True(hard.IsAvailable());
            foreach (clEnemyBase e in easy.Where(e => !e.IsAvailable()))
                e.NotifyTakeDamage(1);
            Frames(3, 0.25f);
            Assert.False(hard.IsAvailable());
            Assert.Equal(0, active());

            // A new run kills the active ones and starts again at the first level.
            clGameRefs.pGameManager.mEventGameOverBtPlayAgain();
            Assert.True(hard.IsAvailable());
            Frames(1, 0.25f);
            Assert.Equal(1, active());
        }
        finally
        {
            clLevelDefs.Levels = levels;
        }
    }
}
