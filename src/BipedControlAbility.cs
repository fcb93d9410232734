/*
 * Warps time after a random run of jumps, choosing 4, 6 or 8 each time and skipping the warp while
 * a TimeWarpDisabledZone instance exists.
 */
using UnityEngine;

public class BipedControlAbility : AbstractAbilities {
    private int _jumpsBefore;

    private void Start() {
        GenerateRandomInterval();
    }

    private void GenerateRandomInterval() {
        switch (Random.Range(0, 3)) {
            case 0:
                _jumpsBefore = 4;
                break;

            case 1:
                _jumpsBefore = 6;
                break;

            case 2:
                _jumpsBefore = 8;
                break;

            default:
                break;
        }
    }

    public override void OnCollectingCoin() {
    }

    public override void OnJumping() {
        // The counter is checked before it is decremented, so if Start chose 4 the warp fires on
        // the fifth jump; after that it fires every N jumps for the newly chosen N.
        if (_jumpsBefore == 0) {
            GenerateRandomInterval();
            WarpTime();
        }

        _jumpsBefore--;
    }

    private void WarpTime() {
        if (TimeWarpDisabledZone.instance == null) {
            Procedures.instance.WarpTime(0.3f);
        }
    }

    public override void OnLanding() {
    }

    public override void OnStart() {
    }
}
