// A small working replacement for LeanTween, the Unity tweening asset: only what the menu calls. A tween takes its
// target to the end value when its time has passed on the stand-in's clock; eases are not drawn.
using UnityEngine;

public enum LeanTweenType { easeSpring, easeInOutBack }

public static class LeanTween {
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) {
        return new LTDescr(rectTrans, to, time, false);
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) {
        return new LTDescr(rectTrans, to, time, true);
    }
}

public class LTDescr {
    RectTransform target;
    Vector3 to;
    bool scales;
    int loopCount = 1;
    bool destroyOnComplete;

    public LTDescr(RectTransform target, Vector3 to, float time, bool scales) {
        this.target = target;
        this.to = to;
        this.scales = scales;
        EngineHost.After(time, Complete);
    }

    public LTDescr setEase(LeanTweenType easeType) {
        return this;
    }

    public LTDescr setLoopCount(int loopCount) {
        this.loopCount = loopCount;
        return this;
    }

    public LTDescr setDestroyOnComplete(bool doesDestroy) {
        destroyOnComplete = doesDestroy;
        return this;
    }

    void Complete() {
        // A loop count of -1 repeats forever, so the tween never ends.
        if (loopCount < 0) {
            return;
        }
        if (scales) {
            target.localScale = to;
        }
        else {
            target.localPosition = to;
        }
        if (destroyOnComplete) {
            Object.Destroy(target.gameObject);
        }
    }
}
