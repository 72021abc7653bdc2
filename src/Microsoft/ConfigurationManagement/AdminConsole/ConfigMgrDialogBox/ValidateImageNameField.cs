namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Results of utils.IsValidImageName.
    /// </summary>
    public enum ValidateImageNameField
    {
        VALID,
        INVALID_CHARACTERS,
        INVALID_LENGTH
    }
}
