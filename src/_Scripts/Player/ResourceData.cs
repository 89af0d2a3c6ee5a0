/*
 * Tracks each currency as a current balance, an amount spent or opened, and a lifetime total, plus
 * the stage and the shop tab unlocks. Add methods raise the balance and the total together. Spend
 * methods lower the balance and raise the spent counter, so balance plus spent equals total as
 * long as changes go through these methods.
 */
using System;

// Use this data as reference to what is currently in the save data
[Serializable]
public class ResourceData {
	public int stage = 1;

	public int gold, goldSpent, totalGold;
	public int crate, crateOpened, totalCrate;
	public int ticket, ticketSpent, totalTicket;
	public int elixir, elixirSpent, totalElixir;
	public int ruby, rubiesSpent, totalRubies;
	
	public bool[] tabUnlocked = new bool[(int)Shop.Tab.MAX_TAB];

	public void AddGold(int gold) {
		this.gold += gold;
		this.totalGold += gold;
	}
	public void SpendGold(int gold) {
		// Gold is the one currency that refuses an overdraft: with 50 gold, SpendGold(80) changes
		// nothing, while the other spend methods subtract without checking and can go below zero.
		if (gold <= this.gold) {
			this.gold -= gold;
			goldSpent += gold;
		}
	}

	public void AddCrate(int crate) {
		this.crate += crate;
		this.totalCrate += crate;
	}
	public void OpenCrate(int crate) {
		this.crate -= crate;
		crateOpened += crate;
	}

	public void AddTicket(int ticket) {
		this.ticket += ticket;
		this.totalTicket += ticket;
	}
	public void SpendTicket(int ticket) {
		this.ticket -= ticket;
		this.ticketSpent += ticket;
	}

	public void AddElixir(int elixir) {
		this.elixir += elixir;
		this.totalElixir += elixir;
	}
	public void SpendElixir(int elixir) {
		this.elixir -= elixir;
		elixirSpent += elixir;
	}

	public void AddRuby(int ruby) {
		this.ruby += ruby;
		this.totalRubies += ruby;
	}
	public void SpendRuby(int ruby) {
		this.ruby -= ruby;
		rubiesSpent += ruby;
	}

	// Add new variables here, at the bottom
	public void Reset() {
		stage = 1;

		gold = goldSpent = totalGold = 0;
		crate = crateOpened = totalCrate = 0;
		ticket = ticketSpent = totalTicket = 0;
		elixir = elixirSpent = totalElixir = 0;
		ruby = rubiesSpent = totalRubies = 0;

		for (int i = 0; i < (int)Shop.Tab.MAX_TAB; i++) { tabUnlocked[i] = false; }
	}
	public void Update() {
		// Rebuilds the shop tab flags, all locked, when a loaded save carries none.
		if (tabUnlocked == null) { tabUnlocked = new bool[(int)Shop.Tab.MAX_TAB]; for (int i = 0; i < (int)Shop.Tab.MAX_TAB; i++)
			{ tabUnlocked[i] = false; } }
	}
}
