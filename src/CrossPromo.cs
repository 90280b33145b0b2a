/*
 * Serializable cross-promo entries with app id, image, description and boost flag. The sprite
 * field is kept out of serialization.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CrossPromoData
{
    public List<CrossPromo> CrossPromos;
}

[System.Serializable]
public class CrossPromo
{
    public string app_id;
    public string image;
    public string description;
    public bool boost;
    [System.NonSerialized]
    public Sprite sprite;
    public bool loadImage;
}
