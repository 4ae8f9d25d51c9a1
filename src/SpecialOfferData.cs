/*
 * Special offer asset: pack ID, included hero types, a three-in-one flag and a price string.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "SpecialOfferData_1.asset", menuName = "ScriptableObject/DataSpecialOffer")]
public class SpecialOfferData : ScriptableObject {
    public int idPack;
    public List<IDHeroes> listIdHeroes;
    public bool is3in1;
    public string localPrice;
}
