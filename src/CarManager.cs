/*
 * Holds the player's garage as saved data. GameDataMono installs one instance as
 * CarManager.Instance, and SaveLoadData saves and loads it. The cars array is indexed by the
 * PlayerCar enum, and currentCar selects the entry that GetCurrentCar returns. Any code that edits
 * a car's customisation calls OnChangeCastomizeInvoke so that subscribers to the static
 * onChangeCastomize event can react.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's cars: class, price, whether opened and bought, and their tuning. Saved by
/// SaveLoadData.
/// </summary>
[Serializable]
public class CarManager
{
    public static CarManager Instance;

    public enum PlayerCar
    {
        FlipFlop,
        Formula_One,
        Mini_Copper
    }

    public enum ClassCar
    {
        A,
        B,
        C,
        D,
        VIP
    }

    /// <summary>
    /// A colour that the binary formatter can save.
    /// </summary>
    [Serializable]
    public class CarColor
    {
        /// <summary>
        /// A new colour starts as opaque white.
        /// </summary>
        public float r = 1, g = 1, b = 1, a = 1;

        public Color GetColor()
        {
            return new Color(r, g, b, a);
        }

        public void SetColor(Color color)
        {
            r = color.r;
            g = color.g;
            b = color.b;
            a = color.a;
        }
    }

    [Serializable]
    public class CastomizeCar
    {
        public CarColor bodyColor = new CarColor();
        public CarColor neonColor = new CarColor();
        public int indexBodyTexture = -1;
    }

    [Serializable]
    public class CarParametrs
    {
        public ClassCar classCar;
        public int cost;
        public bool isOpened;
        public bool isBought;
        public CastomizeCar castomizeCar = new CastomizeCar();
    }

    /// <summary>
    /// Indexed by PlayerCar.
    /// </summary>
    public CarParametrs[] cars;
    /// <summary>
    /// Defaults to FlipFlop, which is index 0 of cars.
    /// </summary>
    public PlayerCar currentCar;

    public delegate void OnChangeCastomize();
    /// <summary>
    /// The event is static, so its handlers belong to the type and stay attached when Instance is
    /// replaced by another object.
    /// </summary>
    public static event OnChangeCastomize onChangeCastomize;

    public CarParametrs this[PlayerCar car]
    {
        // Casts the enum to its position. The array needs an entry for each PlayerCar value; the
        // bootstrap supplies three for the three values. Any missing entry throws
        // IndexOutOfRangeException.
        get { return cars[(int)car]; }
    }

    public CarParametrs GetCurrentCar()
    {
        return this[currentCar];
    }

    public void OnChangeCastomizeInvoke()
    {
        // With no subscribers the event is null, and the call is skipped.
        if (onChangeCastomize != null)
        {
            onChangeCastomize();
        }
    }
}
