using CommonLib;
using Xunit;

public class ConnStrTests
{
    [Fact]
    public void ReadsBackTheEncryptedConnectionStringAsPlainText()
    {
        // Made with: openssl enc -des-cbc -K 4541433937393146 -iv 4541433937393146 -provider legacy -provider default
        ConnStr.connStr = "B811E20B73315127461C6BD3B4FCEEF85B4271E7D1A4359C33EB41CA076ADBC280CCE0B005BEB0D4D0B00A0AE1FA07DCED28CA3CE4AE9CDDFBCF705335C51079";
        Assert.Equal("Data Source=127.0.0.1,1433;User ID=sa;Password=x;Encrypt=False", ConnStr.connStr);

        ConnStr.connStr = "not cipher text";
        Assert.Equal("", ConnStr.connStr);
        ConnStr.connStr = "B811E20B73315127";
        Assert.Equal("", ConnStr.connStr);
    }
}
