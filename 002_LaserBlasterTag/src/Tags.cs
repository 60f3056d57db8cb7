namespace LaserBlasterTag
{
    /// <summary>
    /// Collider tags under the names the entities use for them, taken from Global.Type.
    /// </summary>
    static class Tags
    {
        public const int SOLID = (int)Global.Type.SOLID;
        public const int BLUELASERS = (int)Global.Type.BLUELASER;
        public const int REDLASERS = (int)Global.Type.REDLASER;
    }
}
