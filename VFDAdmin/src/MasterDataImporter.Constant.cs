public enum FindTarget
{
    SEARCH_EMPTY = -1,
    SEARCH_TEXT_ONLY = 0,
    SEARCH_POSITION = 1,
    SEARCH_LAST_TEXT = 2,
    SEARCH_IDENTIFIER_TEXT = 3,
    N_ROW = 4,
    N_NUMERIC_ROW = 5,
    NEXT_COLUMN = 6,
    NEXT_NUMERIC_COLUMN = 7,
    LAST_COLUMN = 8,
    LAST_NUMERIC_COLUMN = 9,
    N_COLUMN = 10,
    N_NUMERIC_COLUMN = 11,
    N_ROW_MULTIPLE = 12,
    N_NUMERIC_ROW_MULTIPLE = 13,
    PREVIOUS_ROW = 14,
    REFERENCE_SEARCH = 15,
    PREVIOUS_COLUMN = 16,
    FIXED_LOCATION = 17,
}

public enum AnchorKind
{
    AtPosition = 1,
    CAPTURE_VALUE = 2,
    // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
    AT = AtPosition,
}
