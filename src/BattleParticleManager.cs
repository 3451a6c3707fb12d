/*
 * Hands out pooled particle effects for battle events, each with a random sound from a matching
 * clip array. Every public getter passes one prefab and its clips to GetParticles. GetParticles
 * takes an instance from the FastPool pool chosen by the prefab's despawner ID, plays a clip at a
 * randomized pitch and places the instance at the given position.
 */
using UnityEngine;

public class BattleParticleManager : MonoBehaviour {

    public GameObject meleeProjectileParticlePrefab;
    public AudioClip[] meleeProjectilesAudioClips;
    public GameObject meleeHitParticlePrefab;
    public AudioClip[] meleeHitAudioClips;
    public GameObject healParticlePrefab;
    public AudioClip[] healAudioClips;
    public GameObject bloodlustParticlePrefab;
    public AudioClip[] bloodlustAudioClips;
    public GameObject fireballProjectileParticlePrefab;
    public AudioClip[] fireballProjectilesAudioClips;
    public GameObject fireballHitParticlePrefab;
    public AudioClip[] fireballHitAudioClips;
    public GameObject spawnMinionsSpawnerParticlePrefab;
    public AudioClip[] spawnMinionsSpawnerAudioClips;
    public GameObject spawnMinionsMinionParticlePrefab;
    public AudioClip[] spawnMinionsMinionAudioClips;

    /// <summary>
    /// Requires the prefab to carry an FPUniversalDespawner and its instance to carry an
    /// AudioSource. Clips must be non-empty, since Random.Range(0, 0) returns 0 and indexing an
    /// empty array throws.
    /// </summary>
    public ParticleSystem GetParticles(GameObject prefab, AudioClip[] clips, Vector2 position)
    {
        int id = prefab.GetComponent<FPUniversalDespawner>().TargetPoolID;
        ParticleSystem ps = FastPoolManager.GetPool(id, prefab, true).FastInstantiate<ParticleSystem>();
        AudioSource source = ps.GetComponent<AudioSource>();
        // Pitch varies between 0.8 and 1.2 so that repeated effects don't sound identical.
        source.pitch = Random.Range(0.8f, 1.2f);
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
        // be picked.
        source.PlayOneShot(clips[Random.Range(0, clips.Length)]);
        ps.transform.position = position;
        return ps;
    }

    /// <summary>
    /// Each getter below only pairs a prefab with its clip array; the getters differ in nothing
    /// else.
    /// </summary>
    public ParticleSystem GetMeleeProjectileParticles(Vector2 position)
    {
        return GetParticles(meleeProjectileParticlePrefab, meleeProjectilesAudioClips, position);
    }

    public ParticleSystem GetMeleeHitParticles(Vector2 position)
    {
        return GetParticles(meleeHitParticlePrefab, meleeHitAudioClips, position);
    }

    public ParticleSystem GetHealParticles(Vector2 position)
    {
        return GetParticles(healParticlePrefab, healAudioClips, position);
    }

    public ParticleSystem GetBloodlustParticles(Vector2 position)
    {
        return GetParticles(bloodlustParticlePrefab, bloodlustAudioClips, position);
    }

    public ParticleSystem GetFireballProjectileParticles(Vector2 position)
    {
        return GetParticles(fireballProjectileParticlePrefab, fireballProjectilesAudioClips, position);
    }

    public ParticleSystem GetFireballHitParticles(Vector2 position)
    {
        return GetParticles(fireballHitParticlePrefab, fireballHitAudioClips, position);
    }

    public ParticleSystem GetSpawnMinionsSpawnerParticles(Vector2 position)
    {
        return GetParticles(spawnMinionsSpawnerParticlePrefab, spawnMinionsSpawnerAudioClips, position);
    }

    public ParticleSystem GetSpawnMinionsMinionParticles(Vector2 position)
    {
        return GetParticles(spawnMinionsMinionParticlePrefab, spawnMinionsMinionAudioClips, position);
    }
}
