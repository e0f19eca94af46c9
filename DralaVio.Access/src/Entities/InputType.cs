namespace DralaVio.Access.Entities
{
    /// <summary>
    /// Saved as integers in LookupAttributeIXDAZO, so new members must go at the end.
    /// </summary>
    public enum InputType
    {
        NotApplicable,
        List,
        MultipleChoice,
        Text,
        TextAndPreset,
        Comments,
        Number,
        Date,
        Boolean,
        Signature,
        CalculatedField,
        Switch = Boolean,
        YesNo = Boolean,
        Choice = List,
        Lookup = List,
        Input_Blank_Answer = NotApplicable,
        Building = NotApplicable
    }
}
