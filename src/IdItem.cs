global using IdItem = IDItems;
