/*
 * Moves particle-effect projectiles from a start point to an end point along an ease-out curve in
 * battle time, and runs a callback when each one arrives. SendProjectile wraps the particles in a
 * Projectile and starts them playing. Every frame, Update advances each projectile and drops the
 * ones that have landed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ProjectileManager : MonoBehaviour
{
    /// <summary>
    /// Per-projectile state; t runs from 0 to 1 over 1/Speed seconds of battle time.
    /// </summary>
    private class Projectile
    {
        private Transform particlesTr;
        private ParticleSystem particles;
        public System.Action<object> OnHitAction;
        public object customData;

        public bool Live { get; set; }
        public ParticleSystem Particles{
            get{ return particles; }
            set{ 
                particles = value;
                // The transform is cached here, so Particles must be set before Update runs.
                particlesTr = particles.transform;
            }
        }
        public Vector3 StartPosition { get; set; }
        public Vector3 EndPosition { get; set; }
        public float Speed { get; set; }

        private float t;
        private EaserEase easeType = EaserEase.EaseOutQuad;

        public void Update()
        {
            t += Services.BattleTime.tpf * Speed;
            particlesTr.position = Easer.EaseVector3(easeType, StartPosition, EndPosition, t);
            // Live guards the hit, so OnHitAction fires only once even as t keeps growing.
            if ((t >= 1f) && Live){
                Live = false;
                Particles.Stop();
                if (OnHitAction != null)
                    OnHitAction(customData);
            }
        }
    }

    public Transform playerPosition;
    
    private List<Projectile> projectiles = new List<Projectile>();

    private void Update ()
    {
        foreach (Projectile projectile in projectiles){
            projectile.Update();
        }
        // Removal happens after the loop, because changing the list inside foreach would throw.
        projectiles.RemoveAll(p => !p.Live);
    }

    private Vector3 GetPlayerPosition()
    {
        // Aims at a random point within 0.5 units of the player, so hits scatter.
        Vector2 rndOffset = UnityEngine.Random.insideUnitCircle * 0.5f;
        return new Vector3(playerPosition.position.x + rndOffset.x, playerPosition.position.y + rndOffset.y, 0f);
    }

    #region Send

    public void SendEnemyMeleeProjectile(Vector3 startPosition, System.Action<object> OnHitAction)
    {
        Vector3 endingSpot = GetPlayerPosition();
        // At speed 3 a projectile arrives in a third of a second of battle time, while the
        // fireball at 0.75 takes about 1.33 s. The landing spot is passed back to OnHitAction as
        // customData.
        SendProjectile(BattleManager.Instance.particleManager.GetMeleeProjectileParticles(startPosition), startPosition, endingSpot, 3f, OnHitAction, endingSpot);
    }

    public void SendEnemyFireballProjectile(Vector3 startPosition, System.Action<object> OnHitAction)
    {
        Vector3 endingSpot = GetPlayerPosition();
        SendProjectile(BattleManager.Instance.particleManager.GetFireballProjectileParticles(startPosition), startPosition, endingSpot, 0.75f, OnHitAction, endingSpot);
    }

    public void SendProjectile(ParticleSystem particle, Vector3 startPosition, Vector3 endPosition, float speed, Action<object> OnHitAction, object customData)
    {
        Projectile projectile = new Projectile();
        projectile.Live = true;
        projectile.Particles = particle;
        projectile.StartPosition = startPosition;
        projectile.EndPosition = endPosition;
        projectile.Speed = speed;
        projectile.OnHitAction = OnHitAction;
        projectile.customData = customData;
        projectile.Particles.Play();
        projectiles.Add(projectile);
    }

    #endregion
}
