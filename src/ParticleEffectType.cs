/*
 * Six particle effect kinds, numbered 0 to 5 in declared order; ShipSpawn is the default value.
 */
namespace BrareTro
{
    public enum ParticleEffectType
    {
        ShipSpawn,
        ShipExplosion,
        RocketTrail,
        RocketExplosion,
        MineExplosion,
        LaserExplosion
    }
}
