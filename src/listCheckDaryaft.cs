namespace FruitBox
{
    // A check taken into a payment; a struct, so List.Remove matches by value.
    public struct listCheckDaryaft
    {
        public int Operation_id;
        public int Daryaft_Identity;
        public int PardakhtCheck_ID;
    }
}
