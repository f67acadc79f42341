/*
 * Result of a list query: Fields[j] describes column j of every line, and Ids[i] is the item ID
 * for Lines[i]; the second constructor keeps the fields and ids but swaps in new lines.
 */
namespace CreateInstaller.Database {
  public class Records {
    public Field[] Fields = new Field[0];
    public readonly string[] Ids = new string[0];
    public readonly string[][] Lines = new string[0][];

    public Records(Field[] fields, string[] ids, string[][] lines) {
      Fields = fields;
      Ids = ids;
      Lines = lines;
    }

    public Records(Records records, string[][] lines) {
      Fields = records.Fields;
      Ids = records.Ids;
      Lines = lines;
    }
  }
}
