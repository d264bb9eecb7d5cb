/*
 * Runs the shooter's classes and the network busy screen directly, as no menu opens them. Ships
 * are placed and initialised by ShipAt. Weapons add projectiles to their ship's Projectiles list,
 * and projectiles and explosions lower Life on ships. The explosion test clears
 * CollisionManager.Collection first, so only the ships it creates stand in the blast. The busy
 * screen is fed a TaskCompletionSource task and watched through its OperationCompleted event.
 */
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Xunit;

namespace BrareTro.Tests
{
    /// <summary>
    /// The shooter's weapons, projectiles and explosions, and the network busy screen: the
    /// classes no menu opens.
    /// </summary>
    public class ShooterTests
    {
        /// <summary>
        /// Position is set before Initialize runs.
        /// </summary>
        static Ship ShipAt(Vector2 position)
        {
            Ship ship = new Ship();
            ship.Position = position;
            ship.Initialize();
            return ship;
        }

        [Fact]
        public void AWeaponFiresNoMoreOftenThanItsDelay()
        {
            using (GameDriver driver = new GameDriver())
            {
                Ship ship = ShipAt(Vector2.Zero);
                LaserWeapon weapon = new LaserWeapon(ship);

                // After the first shot, 0.1 seconds is too soon for a second, but 0.2 seconds in
                // all allows it, so the delay lies above 0.1 and at or below 0.2.
                weapon.Fire(Vector2.UnitX);
                weapon.Update(0.1f);
                weapon.Fire(Vector2.UnitX);
                Assert.Single(ship.Projectiles);

                weapon.Update(0.1f);
                weapon.Fire(Vector2.UnitX);
                Assert.Equal(2, ship.Projectiles.Count);
                Assert.True(ship.Projectiles[1].Active);
            }
        }

        [Fact]
        public void AProjectileDiesWhenItsLifetimeRunsOut()
        {
            LaserProjectile laser = new LaserProjectile(ShipAt(Vector2.Zero), Vector2.UnitX);
            laser.Initialize();

            // The laser moves 640 units per second along its direction and is gone by 1.6 seconds,
            // so its lifetime lies between 1 and 1.6 seconds.
            laser.Update(1f);
            Assert.True(laser.Active);
            Assert.Equal(new Vector2(640, 0), laser.Position);

            laser.Update(0.6f);
            Assert.False(laser.Active);
        }

        [Fact]
        public void AProjectileTouchingAShipDamagesItAndDies()
        {
            Ship owner = ShipAt(Vector2.Zero);
            Ship target = ShipAt(new Vector2(100, 0));
            LaserProjectile laser = new LaserProjectile(owner, Vector2.UnitX);
            laser.Initialize();

            // Touching its own ship returns false and leaves the laser active.
            Assert.False(laser.Touch(owner));
            Assert.True(laser.Active);

            // The target loses 20 life, from 100 to 80, and the laser dies.
            laser.Touch(target);
            Assert.Equal(80, target.Life);
            Assert.Equal(100, owner.Life);
            Assert.False(laser.Active);
        }

        [Fact]
        public void AnExplosionDamagesWhatStandsWithinItsRadiusOnly()
        {
            CollisionManager.Collection.Clear();
            Ship owner = ShipAt(Vector2.Zero);
            Ship near = ShipAt(new Vector2(100, 0));
            Ship far = ShipAt(new Vector2(300, 0));
            LaserProjectile laser = new LaserProjectile(owner, Vector2.UnitX);
            laser.Initialize();

            // A blast of 30 at the origin with radius 128 hits the near ship at 100 but not the
            // far one at 300, and the owner at the centre stays at 100.
            CollisionManager.Explode(laser, null, 30, Vector2.Zero, 128, false);
            Assert.Equal(new[] { 100f, 70f, 100f }, new[] { owner.Life, near.Life, far.Life });

            // A rocket's blast reaches its own ship too.
            RocketProjectile rocket = new RocketProjectile(owner, Vector2.UnitX);
            rocket.Initialize();
            // A rocket's death takes 60 more from both the owner and the near ship, and the far
            // ship stays at 100.
            rocket.Die(null, false);
            Assert.Equal(new[] { 40f, 10f, 100f }, new[] { owner.Life, near.Life, far.Life });
        }

        [Fact]
        public void TheNetworkBusyScreenReportsItsOperationOnceItCompletes()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The TaskCompletionSource lets the test decide when the operation completes.
                TaskCompletionSource<bool> operation = new TaskCompletionSource<bool>();
                NetworkBusyScreen busy = new NetworkBusyScreen("Searching for a session...", operation.Task);
                int reports = 0;
                busy.OperationCompleted += (sender, e) =>
                {
                    reports++;
                    Assert.Same(operation.Task, e.AsyncResult);
                };
                driver.Screens.AddScreen(busy);

                // While the task is pending, the screen stays on top and reports nothing.
                driver.Wait(1);
                Assert.Equal(0, reports);
                Assert.Same(busy, driver.Top);

                // Completing the task raises OperationCompleted exactly once with that task, and
                // the screen leaves the stack.
                operation.SetResult(true);
                driver.Wait(1);
                Assert.Equal(1, reports);
                Assert.DoesNotContain(busy, driver.Stack);
            }
        }
    }
}
