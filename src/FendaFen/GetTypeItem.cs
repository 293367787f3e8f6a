namespace FendaFen
{
    /// <summary>
    /// Goal family: an item id n is (GetTypeItem)(n / 100), so 1xx (stone), 2xx (pieces and
    /// obstacles), 3xx (cage and mouse layers); table ints are cast to it.
    /// </summary>
    public enum GetTypeItem
    {
        Up = 0,
        TypeFirst = 1,
        TypeSecond = 2,
        TypeThird = 3,
    }
}
