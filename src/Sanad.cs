namespace FruitBox
{
    // An accounting voucher (table sanad); the payment dialog only holds one.
    public class Sanad
    {
    }
}
