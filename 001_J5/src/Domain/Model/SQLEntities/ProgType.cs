namespace J5.Model.SQLEntities
{
    /// <summary>
    /// Values are explicit so each category keeps its number when members are added.
    /// </summary>
    public enum ProgType
    {
        voc = 0, //vocabulary
        gram = 1, //grammar
        conj = 2, //verb/adj conjugations
        kj = 3, //kanji lessons and quicktests
        kana = 4, //kana quicktest, per character comparisons
    }
}
