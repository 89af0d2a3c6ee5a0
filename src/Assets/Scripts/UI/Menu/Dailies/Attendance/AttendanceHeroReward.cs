/*
 * Attendance day reward that marks the day claimed, draws a hero of the configured rarity from the
 * pool, queues its summon, and plays a reveal for that single hero.
 */
using UnityEngine;

public class AttendanceHeroReward : AttendanceRewardUI {
    [SerializeField]
    private RARITY rarity;

    [SerializeField]
    private HeroRevealAnim revealAnim;
    [SerializeField]
    private HelperTab tab;
    [SerializeField]
    private HeroPool heroPool;

    public override void OnClaim() {
        base.OnClaim();

        int heroID = heroPool.GetFromPool(rarity);
        tab.QueueSummon(heroID);

        revealAnim.SetRevealCount(1);
        revealAnim.SetHero(0, GameDirectory.hero.Get(heroID));
        revealAnim.OnAnimBegin(true);
    }
}
