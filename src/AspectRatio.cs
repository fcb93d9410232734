/*
 * Maps the main camera's aspect to a listed device ratio by testing thresholds from widest down
 * and returning at the first match.
 */
using UnityEngine;

public class AspectRatio {
    public static DeviceAspectRatio GetAspectRatio() {

        float aspect = Camera.main.aspect;

        // Each test needs only a lower bound because wider aspects returned earlier; 1.78 gives
        // 16x9.
        if (aspect > 1.9f) {
            return DeviceAspectRatio.ratio_18x9;

        } else if (aspect >= 1.776f) {
            return DeviceAspectRatio.ratio_16x9;

        } else if (aspect >= 1.76f){
            return DeviceAspectRatio.ratio_71x40;

        } else if (aspect >= 1.7f){
            return DeviceAspectRatio.ratio_17x10;

        } else if (aspect >= 1.66f){
            return DeviceAspectRatio.ratio_5x3;

        } else if (aspect >= 1.59f){
            return DeviceAspectRatio.ratio_16x10;

        } else if (aspect >= 1.45f){
            return DeviceAspectRatio.ratio_3x2;

        } else if (aspect >= 1.33f){
            return DeviceAspectRatio.ratio_4x3;

        } else if (aspect >= 1.24f){
            return DeviceAspectRatio.ratio_5x4;

        } else {
            // Anything below 1.24, including portrait, falls back to 16x9.
            return DeviceAspectRatio.ratio_16x9;
        }
    }
}
